/*
 * Event-system handler contract for objects that refresh their displayed values.
 */
using UnityEngine.EventSystems;

namespace Control
{
    public interface IUserBarUpdateValues : IEventSystemHandler
    {
        void refreshValues();
    }
}
