/*
 * A generic tree node holding a value, its children in an untyped list and a link to its parent.
 * addChildren appends a child and points the child's parent at this node. getChildren returns the
 * live list itself. ToString prints this value and then each subtree recursively, depth first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tree<T>
{
    public T value;
    IList children;
    Tree<T> parent;
    
    public Tree(T value)
    {
        this.value = value;
        this.children = new ArrayList();
        this.parent = null;
    }
    
    public void addChildren(Tree<T> child)
    {
        children.Add(child);
        child.parent = this;
    }
    
    public IList getChildren()
    {
        return this.children;
    }
    
    public Tree<T> getParent()
    {
        return parent;
    }
    
    public bool isLeaf()
    {
        return this.children.Count == 0;
    }
    
    public override string ToString ()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendLine(value.ToString());
        foreach (Tree<T> tree in children)
        {
            sb.AppendLine(tree.ToString());
        }
        return sb.ToString();
    }
}
