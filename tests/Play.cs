using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their singletons in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The program's scene on a data folder of its own, driven by typed commands.
public class Play
{
    public Scene scene;
    public string folder;

    public Play(string folder = null, Action<Data.UserData> player = null)
    {
        this.folder = folder ?? Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = this.folder;
        Data.GameInformation.clearGame();
        if (player != null)
        {
            Data.SaveLoad.userData = new Data.UserData();
            player(Data.SaveLoad.userData);
            Data.SaveLoad.Save();
        }
        scene = Scene.Load();
        Run("wait 1");
    }

    public string Run(params string[] commands)
    {
        string output = "";
        foreach (string command in commands)
            output += scene.Run(command);
        return output;
    }

    public string Text(string name)
    {
        return scene.Find(name).GetComponent<Text>().text;
    }

    public bool Visible(string name)
    {
        return scene.Find(name) != null;
    }

    public string Popup()
    {
        return PopupScript.getInstance().checkVisible() ? Text("popup_title") : "none";
    }

    public static BoardControlScript Board
    {
        get { return BoardControlScript.getInstance(); }
    }

    // The pieces standing on the board: 1 and -1 men, 2 and -2 kings.
    public int[,] Layout()
    {
        int[,] layout = new int[8, 8];
        foreach (GameObject shown in scene.Visible().Values)
        {
            BoardPieceScript piece = shown.GetComponent<BoardPieceScript>();
            if (piece != null)
                layout[piece.x, piece.y] = piece.color;
        }
        return layout;
    }

    public void Until(Func<bool> done)
    {
        for (int frames = 0; frames < 500 && !done(); frames++)
            Host.Frame();
        Assert.True(done());
    }

    // The player's turn by taps, with a capture followed to its end, then the bot's answer.
    public void Turn()
    {
        Vector2? from = null;
        Action move;
        do
        {
            move = null;
            foreach (Tree<StateActionPair> child in new State(Layout()).generateChildren(1))
                if (move == null && (from == null || child.value.action.piece.Equals(from.Value)))
                    move = child.value.action;
            Run("click " + move.piece.x + "_" + move.piece.y, "click " + move.target.x + "_" + move.target.y);
            Until(() => !Board.isMoving());
            from = move.target;
        } while (Board.getTurn() == 1 && move.isJump());
        Until(() => Board.getTurn() == 1 && !Board.isMoving());
    }
}
