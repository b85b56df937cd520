/*
 * Holds an 8x8 checkers board, and generates, checks and applies moves on it for game-tree search.
 * Each cell is 0 for empty, ±1 for a man and ±2 for a king, with the sign marking the side.
 * Positive men advance toward higher y and are crowned at y = 7; negative men advance toward lower
 * y and are crowned at y = 0; kings move both ways. generateChildren finds the legal moves for one
 * side, offering only captures when any exist, applies each to a copied State and returns them
 * shuffled as tree nodes. heuristic scores the boards that AIBoardControlScript's alpha-beta
 * search reaches.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class State : System.ICloneable
{
    /// <summary>
    /// Indexed [x, y]; every method assumes 8x8.
    /// </summary>
    public int[,] layout;

    public State()
    {
        layout = new int[8, 8];
    }

    public State(int[,] layout)
    {
        // Clone on an int array copies the values, so this State never shares cells with the
        // caller's array.
        this.layout = (int[,])layout.Clone();
    }
    
    /// <summary>
    /// True when no two pieces have opposite signs, meaning one side has no pieces left or the
    /// board is empty. A side that still has pieces but no legal move does not count as terminal.
    /// </summary>
    public bool isTerminal()
    {
        int value = 0;
        for (int i = 0; i < 8; ++i)
        {
            for (int j = 0; j < 8; ++j)
            {
                if (layout[i,j] == 0) 
                    continue;
                
                if (value == 0)
                    value = layout[i,j];
                
                else if (Math.Sign(value) != Math.Sign(layout[i,j]))
                    return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Requires an empty target. A jump also needs an opposing piece on the square getObs returns.
    /// A man must move forward in y, while a king may go either way. Whose turn it is plays no part
    /// here; generateChildren only builds actions for the side to move.
    /// </summary>
    public bool isActionAllowed(Action action)
    {
        if (action.isValid() == false)
            return false;
        
        int pieceValue = layout[(int)action.piece.x, (int)action.piece.y];
        
        if (action.isJump())
        {
            Vector2 jumpPosition = action.getObs();
            if (layout[(int)jumpPosition.x, (int)jumpPosition.y] == 0 || 
                layout[(int)action.target.x, (int)action.target.y] != 0 || 
                Math.Sign(layout[(int)jumpPosition.x, (int)jumpPosition.y]) == Math.Sign(pieceValue))
                return false;
            
            // For piece 1 at y = 2, a target at y = 4 passes and one at y = 0 fails; for -1 the
            // reverse holds.
            if (Math.Abs(pieceValue) == 2 || 
                (pieceValue == 1 && action.target.y > action.piece.y) ||
                (pieceValue == -1 && action.target.y < action.piece.y))
                return true;
        }
        else
        {
            if (layout[(int)action.target.x, (int)action.target.y] != 0)
                return false;
            
            if ((pieceValue == 1 && action.target.y > action.piece.y) || 
                (pieceValue == -1 && action.target.y < action.piece.y) ||
                Math.Abs(pieceValue) == 2)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Changes this board in place, and returns false without touching it when isActionAllowed
    /// rejects the action.
    /// </summary>
    public bool applyAction(Action action)
    {
        if (isActionAllowed(action) == false)
            return false;
        
        
        //jump
        if (action.isJump())
        {
            Vector2 jumpPosition = action.getObs();
            layout[(int)jumpPosition.x, (int)jumpPosition.y] = 0;
        }
        
        //normal move
        layout[(int)action.target.x, (int)action.target.y] = layout[(int)action.piece.x, (int)action.piece.y];
        layout[(int)action.piece.x, (int)action.piece.y] = 0;
        
        //king
        if (layout[(int)action.target.x, (int)action.target.y] == 1 && action.target.y == 7 ||
            layout[(int)action.target.x, (int)action.target.y] == -1 && action.target.y == 0)
        {
            layout[(int)action.target.x, (int)action.target.y] *= 2;
        }
        
        return true;
    }

    /// <summary>
    /// Reports whether the piece at pos belongs to the side of turn and has at least one capture,
    /// meaning a diagonal neighbour of the other side with an empty, on-board square beyond it.
    /// Example: 1 at (2,2), -1 at (3,3) and (4,4) empty gives true.
    /// </summary>
    public bool checkJump(Vector2 pos, int turn)
    {
        if (layout[(int)pos.x, (int)pos.y] == 0)
            return false;
        
        int pieceValue = layout[(int)pos.x, (int)pos.y];
        if (Math.Sign(turn) != Math.Sign(pieceValue))
            return false;
        
        // i steps x and j steps y, which covers the four diagonals.
        for (int i = - 1; i < 2; i +=2)  // cima e baixo
        {
            for (int j = - 1; j < 2; j += 2)  // esquerda e direita
            {
                Vector2 opponent = new Vector2(pos.x + i, pos.y + j);
                Vector2 jump = new Vector2(pos.x + 2 * i, pos.y + 2 * j);
                
                if (opponent.x < 0 || opponent.y < 0 || opponent.x > 7 || opponent.y > 7)
                    continue;
                
                if (jump.x < 0 || jump.y < 0 || jump.x > 7 || jump.y > 7)
                    continue;
                
                if (layout[(int)opponent.x, (int)opponent.y] == 0 ||
                    layout[(int)jump.x, (int)jump.y] != 0 ||
                    Math.Sign(layout[(int)opponent.x, (int)opponent.y]) == Math.Sign(pieceValue))
                    continue;
                
                // A man captures only in its forward y direction, where the sign of j equals its
                // own sign; a king captures in all four directions.
                if (Math.Abs(pieceValue) == 2 || Math.Sign(pieceValue) == Math.Sign(j))
                    return true;                
            }
        }
        
        return false;
    }

    /// <summary>
    /// Runs the same search as checkJump but returns one Action per capture found. Returns null for
    /// an empty square or a piece of the other side, and an empty list when there is no capture.
    /// </summary>
    IList<Action> createJump(Vector2 pos, int turn)
    {
        if (layout[(int)pos.x, (int)pos.y] == 0) 
            return null;
    
        IList<Action> actions = new List<Action>();
        int pieceValue = layout[(int)pos.x, (int)pos.y];
        if (Math.Sign(turn) != Math.Sign(pieceValue))
            return null;
        
        for (int i = - 1; i < 2; i +=2)  // cima e baixo
        {
            for (int j = - 1; j < 2; j += 2)  // esquerda e direita
            {
                Vector2 opponent = new Vector2(pos.x + i, pos.y + j);
                Vector2 jump = new Vector2(pos.x + 2 * i, pos.y + 2 * j);
                if (opponent.x < 0 || opponent.y < 0 || opponent.x > 7 || opponent.y > 7)
                    continue;
                
                if (jump.x < 0 || jump.y < 0 || jump.x > 7 || jump.y > 7)
                    continue;
                
                if (layout[(int)opponent.x, (int)opponent.y] == 0 ||
                    layout[(int)jump.x, (int)jump.y] != 0 ||
                    Math.Sign(layout[(int)opponent.x, (int)opponent.y]) == Math.Sign(pieceValue))
                    continue;
                
                if (Math.Abs(pieceValue) == 2 || Math.Sign(pieceValue) == Math.Sign(j))
                {
                    actions.Add(new Action(
                        new Vector2(pos.x, pos.y), 
                        new Vector2(jump.x, jump.y)));
                }
            }
        }
        return actions;
    }
    
    /// <summary>
    /// Builds one-step diagonal moves onto empty squares, forward only for men. Returns null for an
    /// empty square or a piece of the other side, and generateChildren skips those.
    /// </summary>
    IList<Action> createMoves(Vector2 pos, int turn)
    {
        if (layout[(int)pos.x, (int)pos.y] == 0) 
            return null;
    
        IList<Action> actions = new List<Action>();
        int pieceValue = layout[(int)pos.x, (int)pos.y];
        if (Math.Sign(turn) != Math.Sign(pieceValue))
            return null;
        
        for (int i = - 1; i < 2; i +=2)  // cima e baixo
        {
            for (int j = - 1; j < 2; j += 2)  // esquerda e direita
            {
                Vector2 move = new Vector2(pos.x + i, pos.y + j);
                if (move.x < 0 || move.y < 0 || move.x > 7 || move.y > 7)
                    continue;
                
                if (layout[(int)move.x, (int)move.y] != 0)
                    continue;
                
                if ((Math.Abs(pieceValue) == 1 && Math.Sign(pieceValue) == Math.Sign(j)) ||
                    Math.Abs(pieceValue) == 2)
                {
                    actions.Add(new Action(pos, move));
                }
            }
        }
        
        return actions;
    }

    public IList<Tree<StateActionPair>> generateChildren(int turn)
    {
        IList<StateActionPair> results = new List<StateActionPair>();
        IList<Vector2> jumps = new List<Vector2>();
        for (int x = 0; x < 8; x++)
        {
            for (int y = 0; y < 8; y++)
            {
                Vector2 pos = new Vector2(x,y);
                if (checkJump(pos, turn))
                    jumps.Add(pos);
            }
        }
        
        // Captures are compulsory: when any piece can jump, only jumps are offered. createJump
        // runs only for squares that checkJump accepted, so it does not return null here.
        if (jumps.Count > 0)
        {
            foreach (Vector2 pos in jumps)
            {
                IList<Action> actions = createJump(pos, turn);
                foreach (Action action in actions)
                {
                    // Each child gets its own board copy, so applying the action leaves this State
                    // unchanged.
                    State state = new State(this.layout);
                    state.applyAction(action);
                    results.Add(new StateActionPair(state, action));
                }
            }
        }
        else
        {
            for (int x = 0; x < 8; x++)
            {
                for (int y = 0; y < 8; y++)
                {	
                    IList<Action> actions = createMoves(new Vector2(x,y), turn);
                    if (actions == null) continue;
                    foreach (Action action in actions)
                    {
                        State state = new State(this.layout);
                        state.applyAction(action);
                        results.Add(new StateActionPair(state, action));
                    }
                }
            }
        }
        
        IList<Tree<StateActionPair>> shuffled = new List<Tree<StateActionPair>>();
        System.Random rand = new System.Random(DateTime.Now.Millisecond);
        
        // Takes items in random order into new leaf nodes, so moves with equal scores are explored
        // and chosen in varying order.
        while (results.Count > 0)
        {
            StateActionPair item = results[rand.Next() % results.Count];
            shuffled.Add(new Tree<StateActionPair>(item));
            results.Remove(item);
        }
        
        return shuffled;
    }

    public object Clone()
    {
        return new State(layout);
    }
    
    /// <summary>
    /// Negated sum of all cells, so material favours the negative side. One -2 king and one 1 man
    /// give h = -(-2 + 1) = 1.
    /// </summary>
    public float heuristic()
    {
        float h = 0;
        
        for (int x = 0; x < 8; x++)
        {
            for (int y = 0; y < 8; y++)
            {
                h -= layout[x, y];
            }
        }
            
        return h;
    }
}

/// <summary>
/// Payload of a search node; h is the score that alphabeta writes. Tree.value is a field, so
/// alphabeta can assign node.value.h on this struct directly; as a property it would need a copy
/// written back.
/// </summary>
public struct StateActionPair
{
    public State state;
    public Action action;
    public float h;
    
    public StateActionPair(State state, Action action)
    {
        this.state = state;
        this.action = action;
        this.h = 0;
    }
    
    public StateActionPair(State state, Action action, float h)
    {
        this.state = state;
        this.action = action;
        this.h = h;
    }
}
