using System.Linq.Expressions;

/// <summary>
/// The interface that all Cloneable objects need to support.  Includes type-specific calls
/// for making an exact duplicate of an object and returning it, or for creating an array
/// of any number of clones of the object.
/// </summary>
public interface ICM_Cloneable<T>
{
    /// <summary>
    /// Returns a complete and independent duplicate of this object.
    /// </summary>
    /// <returns>A duplicate of this object.</returns>
    T Clone();

    /// <summary>
    /// Returns an array of independent clones (deep copies) of this object.
    /// </summary>
    /// <returns>An array of independent clones of this object.</returns>
    T[] Clone(int numOfCopies);
}
