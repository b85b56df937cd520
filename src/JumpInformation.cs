/*
 * Pairs a board position with a copy of a board layout, so later changes to the source array do
 * not reach the copy. Equals and GetHashCode use only jumpPosition, so two instances at the same
 * square compare equal whatever their layouts. ToString prints the position and then the board,
 * one line per y value.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

struct JumpInformation
{
    public Vector2 jumpPosition;
    public int[,] layout;
    
    public JumpInformation(Vector2 jp, int[,] layout)
    {
        jumpPosition = jp;
        
        this.layout = (int[,])layout.Clone();
    }

    public override bool Equals(object obj)
    {
        if (obj == null || GetType () != obj.GetType ()) 
            return false;
        JumpInformation point = (JumpInformation)obj;
        return jumpPosition.Equals (point.jumpPosition);
    }
 
    public override int GetHashCode ()
    {
        return jumpPosition.GetHashCode ();
    }

    public override string ToString ()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendFormat("Jump Point: x:{0} y:{1}", this.jumpPosition.x, this.jumpPosition.y);
        sb.AppendLine();
        
        for (int y = 0; y < 8; ++y)
        {
            for (int x = 0; x < 8; ++x)
            {
                sb.AppendFormat("{0} ", layout[x, y]);
            }
            sb.AppendLine();
        }
        
        return sb.ToString();
    }
}
