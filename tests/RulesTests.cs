/*
 * Checks the draughts rules on hand-built 8-by-8 layouts indexed [x, y], where 1 and -1 are men
 * and 2 and -2 are kings. Moves turns generateChildren's results into sorted "x_y>x_y" strings.
 * The bot test compares decideAction's choice, at a given search depth, with those lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules the board rests on, through State and the bot as the board calls them.
public class RulesTests
{
    static string Name(Action action)
    {
        return action.piece.x + "_" + action.piece.y + ">" + action.target.x + "_" + action.target.y;
    }

    static List<string> Moves(int[,] layout, int turn)
    {
        List<string> moves = new List<string>();
        foreach (Tree<StateActionPair> child in new State(layout).generateChildren(turn))
            moves.Add(Name(child.value.action));
        moves.Sort();
        return moves;
    }

    [Fact]
    public void ACaptureIsForced()
    {
        // White on 2_2 can jump the black man on 3_3, so the free man on 6_2 is given no move.
        // Black must likewise jump, landing on 1_1.
        int[,] layout = new int[8, 8];
        layout[2, 2] = 1;
        layout[6, 2] = 1;
        layout[3, 3] = -1;
        Assert.Equal(new List<string> { "2_2>4_4" }, Moves(layout, 1));
        Assert.Equal(new List<string> { "3_3>1_1" }, Moves(layout, -1));
    }

    [Fact]
    public void ACaptureGoesOnWhileItCan()
    {
        int[,] layout = new int[8, 8];
        layout[0, 0] = 1;
        layout[1, 1] = -1;
        layout[3, 3] = -1;
        State state = new State(layout);
        // After the first jump lands on 2_2, checkJump finds the next capture from there. Once
        // both jumps are done, the two taken squares are empty and black has no piece left, so the
        // state is terminal.
        Assert.True(state.applyAction(new Action(new Vector2(0, 0), new Vector2(2, 2))));
        Assert.True(state.checkJump(new Vector2(2, 2), 1));
        Assert.True(state.applyAction(new Action(new Vector2(2, 2), new Vector2(4, 4))));
        Assert.Equal((0, 0, 1), (state.layout[1, 1], state.layout[3, 3], state.layout[4, 4]));
        Assert.True(state.isTerminal());
    }

    [Fact]
    public void AManOnTheFarRowIsCrownedAndMovesBack()
    {
        int[,] layout = new int[8, 8];
        layout[1, 6] = 1;
        layout[1, 1] = -1;
        State state = new State(layout);
        // White reaching row 7 becomes 2, and black reaching row 0 becomes -2. The new king may
        // step back toward row 6, which a man on 1_6 may not.
        state.applyAction(new Action(new Vector2(1, 6), new Vector2(2, 7)));
        state.applyAction(new Action(new Vector2(1, 1), new Vector2(0, 0)));
        Assert.Equal((2, -2), (state.layout[2, 7], state.layout[0, 0]));
        Assert.True(state.isActionAllowed(new Action(new Vector2(2, 7), new Vector2(3, 6))));
        Assert.False(new State(layout).isActionAllowed(new Action(new Vector2(1, 6), new Vector2(2, 5))));
    }

    [Fact]
    public void ASideWithNoPieceOrNoMoveHasNoMove()
    {
        // White on 0_0 is blocked, since its only jump would land on the black man on 2_2. After
        // white is removed, white has no piece at all, while black still has moves.
        int[,] layout = new int[8, 8];
        layout[0, 0] = 1;
        layout[1, 1] = -1;
        layout[2, 2] = -1;
        Assert.Empty(Moves(layout, 1));
        layout[0, 0] = 0;
        Assert.Empty(Moves(layout, 1));
        Assert.NotEmpty(Moves(layout, -1));
    }

    [Fact]
    public void TheBotPlaysALegalMoveAtItsDepth()
    {
        AIBoardControlScript bot = new GameObject("bot").AddComponent<AIBoardControlScript>();
        bot.setOpponent(new Data.OpponentInfo { randomProbability = 0, difficulty = 3 });
        int[,] layout = new int[8, 8];
        for (int x = 0; x < 8; x++)
            for (int y = 0; y < 8; y++)
                if ((x + y) % 2 == 0 && (y < 3 || y > 4))
                    layout[x, y] = y < 3 ? 1 : -1;
        // From the full starting position, the bot's move must be one of black's legal moves.
        Action action = bot.decideAction(layout, -1, 3);
        Assert.Contains(Name(action), Moves(layout, -1));

        // A white man on 2_4 gives black a capture, so the rules force the bot to jump.
        layout[2, 4] = 1;
        action = bot.decideAction(layout, -1, 3);
        Assert.True(action.isJump());

        layout = new int[8, 8];
        layout[1, 1] = 1;
        layout[7, 3] = 1;
        layout[2, 2] = -1;
        layout[5, 5] = -1;
        layout[6, 4] = -2;
        // At depth 2 the expected choice is 2_2 jumping 1_1 to 0_0.
        action = bot.decideAction(layout, -1, 2);
        Assert.Equal("2_2>0_0", Name(action));
    }
}
