/*
 * Chooses the computer's move on the 8x8 board for the side given by turn. With a chance set by
 * opponent.randomProbability it returns the action of a random legal child. Otherwise it runs
 * depth-limited alpha-beta over State.generateChildren, building the searched tree in place, and
 * returns the action of a root child whose score equals the root's. setOpponent has to run before
 * decideAction, which reads opponent. A negative turn maximizes State.heuristic and a positive
 * turn minimizes it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AIBoardControlScript : MonoBehaviour
{   
    State state;
    /// <summary>
    /// Supplies randomProbability to decideAction and stays null until setOpponent is called.
    /// </summary>
    Data.OpponentInfo opponent;
    
	// Use this for initialization
	void Start ()
    {
	}
    
    public void setOpponent(Data.OpponentInfo opponent)
    {
        this.opponent = opponent;
    }
    
    public Action decideAction(int[,] layout, int turn, int difficulty)
    {
        State state = new State(layout);
        
        System.Random rand = new System.Random(DateTime.Now.Millisecond);
        if (rand.NextDouble() <= opponent.randomProbability)
        {
            IList<Tree<StateActionPair>> results = state.generateChildren(turn); //all posibilities
            return results[rand.Next(results.Count)].value.action;
        }
        else
        {
            StateActionPair root = new StateActionPair(state, null); //h=0
            Tree<StateActionPair> tree = alphabeta(new Tree<StateActionPair>(root), difficulty,
                                                   float.NegativeInfinity, float.PositiveInfinity, turn);
            
            // alphabeta leaves the best score on the root, and the first child with the same score
            // is returned. generateChildren shuffles children, so among equal scores the pick can
            // vary between calls. When the root is terminal or difficulty is 0, the root has no
            // children and null is returned.
            foreach (Tree<StateActionPair> child in tree.getChildren())
                if (tree.value.h == child.value.h)
                    return child.value.action;
            
            return null;
        }
    }
    
    Tree<StateActionPair> alphabeta(Tree<StateActionPair> node, int depth, float alpha, float beta, int turn)
    {
        if (depth == 0 || node.value.state.isTerminal())
        {
            node.value.h = node.value.state.heuristic();
            return node;
        }
        if (turn < 0)
        {
            node.value.h = float.NegativeInfinity;
            IList<Tree<StateActionPair>> children = node.value.state.generateChildren(turn);
            foreach (Tree<StateActionPair> child in children)
            {
                Tree<StateActionPair> result;
                // After a jump where the moved piece can jump again, the same side moves again at
                // the same depth, so a chain of captures counts as one ply. For example, at depth
                // 2 a double jump is followed by the opponent's reply at depth 1.
                if (child.value.state.checkJump(child.value.action.target, turn) &&
                    child.value.action.isJump())
                {
                    result = alphabeta(child, depth, alpha, beta, turn);
                }
                else
                {
                    result = alphabeta(child, depth-1, alpha, beta, turn * -1);
                }
                
                node.value.h = Math.Max(node.value.h, result.value.h);
                alpha = Math.Max(alpha, node.value.h);
                node.addChildren(result);
                
                // Cutoff: a minimizing ancestor already has an option no higher than beta, so the
                // remaining children cannot change what it picks.
                if (beta <= alpha)
                    break;
            }
            
            return node;
        }
        else
        {
            node.value.h = float.PositiveInfinity;
            IList<Tree<StateActionPair>> children = node.value.state.generateChildren(turn);
            foreach (Tree<StateActionPair> child in children)
            {
                Tree<StateActionPair> result;
                if (child.value.state.checkJump(child.value.action.target, turn) &&
                    child.value.action.isJump())
                {
                    result = alphabeta(child, depth, alpha, beta, turn);
                }
                else
                {
                    result = alphabeta(child, depth - 1, alpha, beta, turn * -1);
                }
                
                node.value.h = Math.Min(node.value.h, result.value.h);
                beta = Math.Min(beta, node.value.h);
                node.addChildren(result);
                
                if (beta <= alpha)
                    break;
            }
            
            return node;
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
	}
}
