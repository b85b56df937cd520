/*
 * The game's scene, built in code as loading it in the engine would: every object the scripts look
 * up by name, every public field wired, the listeners wired in the editor, and blank placeholder
 * sprites for the art. Run carries out one typed command and returns what it prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds the two root objects. Every other object hangs below one of them or is a parentless
/// template, so Visible and Find walk only these two trees.
/// </summary>
public class Scene
{
    /// <summary>
    /// The number of images each Avatar builds; only the first of them starts active.
    /// </summary>
    const int avatars = 4;
    /// <summary>
    /// The number of blank background sprites made for the board and for the table panel.
    /// </summary>
    const int tables = 4;
    public GameObject main;
    public GameObject popup;

    /// <summary>
    /// Load fixes the culture to invariant so that float.Parse in Run and the numbers written by
    /// Show use a dot, for example "0.5", on any machine. Build has to run before Host.Load,
    /// because main and popup stay null until Build sets them.
    /// </summary>
    public static Scene Load()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scene scene = new Scene();
        scene.Build();
        Host.Load(scene.main, scene.popup);
        return scene;
    }

    /// <summary>
    /// A null parent leaves the object at the root. SetActive runs after parenting, so an object
    /// made with active false starts hidden, and Collect then skips it together with everything
    /// below it.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.parent = parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Returns the new component rather than its object; callers reach the object through the
    /// component's gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// An explicit cast, so a transform that is not a RectTransform throws InvalidCastException
    /// here.
    /// </summary>
    static RectTransform Rect(GameObject gameObject)
    {
        return (RectTransform)gameObject.transform;
    }

    /// <summary>
    /// A null onClick adds no listener. Settings_back and settings_button rely on this and get
    /// their behaviour from a script added right after.
    /// </summary>
    static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Sets the CanvasGroup alpha to the start value at once, so the object shows that value before
    /// the animation runs; Fade(x, 0, 1, 0.5f) starts fully transparent.
    /// </summary>
    static SimpleAlphaAnimation Fade(GameObject gameObject, float from, float to, float time)
    {
        SimpleAlphaAnimation fade = gameObject.AddComponent<SimpleAlphaAnimation>();
        fade.from = from;
        fade.to = to;
        fade.time = time;
        gameObject.GetComponent<CanvasGroup>().alpha = from;
        return fade;
    }

    /// <summary>
    /// Puts the object at the start position at once, so Move(x, (0, 200), (0, 0), 0.3f) starts it
    /// 200 units up.
    /// </summary>
    static SimpleMoveAnimation Move(GameObject gameObject, Vector2 from, Vector2 to, float time)
    {
        SimpleMoveAnimation move = gameObject.AddComponent<SimpleMoveAnimation>();
        move.from = from;
        move.to = to;
        move.time = time;
        Rect(gameObject).anchoredPosition = from;
        return move;
    }

    /// <summary>
    /// Blank, named placeholders: Sprites("board_background", 4) gives board_background_0 through
    /// board_background_3.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite { name = name + "_" + i };
        return sprites;
    }

    /// <summary>
    /// One image child per avatar type, named name_0 to name_3. Only index 0 starts active, so
    /// Visible at first lists only name_0 under an avatar.
    /// </summary>
    static AvatarScript Avatar(string name, GameObject parent, AvatarScript.AvatarType type)
    {
        AvatarScript avatar = Add<AvatarScript>(name, parent);
        avatar.type = type;
        avatar.typesImages = new RectTransform[avatars];
        for (int i = 0; i < avatars; i++)
            avatar.typesImages[i] = Rect(Make(name + "_" + i, avatar.gameObject, i == 0));
        return avatar;
    }

    /// <summary>
    /// Five children named after the setting. The toggle is placed at x 50 and its animation runs
    /// to x 185 over 0.2 seconds.
    /// </summary>
    static void Setting(string name, GameObject parent, SettingControlType type)
    {
        SettingControlScript setting = Add<SettingControlScript>(name + "_setting", parent);
        setting.type = type;
        setting.on_bg = Rect(Make(name + "_on_bg", setting.gameObject));
        setting.off_bg = Rect(Make(name + "_off_bg", setting.gameObject));
        setting.on_tg = Rect(Make(name + "_on_tg", setting.gameObject));
        setting.off_tg = Rect(Make(name + "_off_tg", setting.gameObject));
        setting.toggle = Rect(Make(name + "_toggle", setting.gameObject));
        Move(setting.toggle.gameObject, new Vector2(50, 2.5f), new Vector2(185, 2.5f), 0.2f);
    }

    /// <summary>
    /// The order in which children are made is the order in which Visible lists them and PieceAt
    /// searches them.
    /// </summary>
    void Build()
    {
        main = Make("main", null);
        popup = Make("popup", null);
        MainControlScript control = main.AddComponent<MainControlScript>();
        CrownControlScript crowns = main.AddComponent<CrownControlScript>();
        // User crown first, then opponent crown; both start transparent.
        crowns.crowns = new SimpleAlphaAnimation[] { Fade(Make("user_crown", main), 0, 1, 0.5f), Fade(Make("opponent_crown", main), 0, 1, 0.5f) };
        main.AddComponent<KeyControlScript>();
        SoundControlScript sound = main.AddComponent<SoundControlScript>();
        // Show reads musicVolume and soundVolume from this mixer.
        sound.master = new AudioMixer();
        sound.soundSources = new AudioSource[] { Add<AudioSource>("PieceMoveSound", main), Add<AudioSource>("ClickSound", main) };
        main.AddComponent<GoogleContainer>();
        main.AddComponent<FPSScript>();

        // The top bar.
        GameObject topbar = Make("topbar", main);
        control.topbar = Rect(topbar);
        TopbarScript top = topbar.AddComponent<TopbarScript>();
        // The top bar starts 200 units up and slides down to 0 over 0.3 seconds; the user bar
        // below mirrors it from -200.
        Move(topbar, new Vector2(0, 200), new Vector2(0, 0), 0.3f);
        // All three top-bar panels start hidden, so their contents are not visible until a script
        // activates a panel.
        top.table_selection = Rect(Make("topbar_table_selection", topbar, false));
        Button("tables_back", top.table_selection.gameObject, top.back);
        GameObject topIngame = Make("topbar_ingame", topbar, false);
        top.ingame = Rect(topIngame);
        top.opponentNameText = Add<Text>("opponent_name", topIngame);
        top.opponentLevelText = Add<Text>("opponent_level", topIngame);
        top.opponentCoinText = Add<Text>("opponent_coin", topIngame);
        top.totalBetText = Add<Text>("total_bet", topIngame);
        top.opponentAvatar = Avatar("opponent_avatar", topIngame, AvatarScript.AvatarType.OPPONENT);
        top.settings = Rect(Make("topbar_settings", topbar, false));
        top.settingsBackButton = Button("settings_back", top.settings.gameObject, null);
        top.settingsBackButton.gameObject.AddComponent<BackButtonScript>();

        // The user bar.
        GameObject userbar = Make("userbar", main);
        control.userbar = Rect(userbar);
        UserBarScript user = userbar.AddComponent<UserBarScript>();
        Move(userbar, new Vector2(0, -200), new Vector2(0, 0), 0.3f);
        user.userNameText = Add<Text>("user_name", userbar);
        user.userCoinText = Add<Text>("user_coin", userbar);
        // The coin animation writes into the same Text it sits on, with isCoin set, over one
        // second.
        user.userCoinAnimation = user.userCoinText.gameObject.AddComponent<TextValueIncreaseAnimation>();
        user.userCoinAnimation.field = user.userCoinText;
        user.userCoinAnimation.isCoin = true;
        user.userCoinAnimation.time = 1f;
        user.userLevelText = Add<Text>("user_level", userbar);
        user.avatar = Rect(Avatar("user_avatar", userbar, AvatarScript.AvatarType.USER).gameObject);
        user.mainMenu = Rect(Make("userbar_main", userbar));
        Button("settings_button", user.mainMenu.gameObject, null).gameObject.AddComponent<SettingsButtonScript>();
        user.tableSelection = Rect(Make("userbar_table_selection", userbar, false));
        user.ingame = Rect(Make("userbar_ingame", userbar, false));
        // The undo object gets a Button with no listener added here; UndoControlScript sits on the
        // same object.
        GameObject undoButton = Make("undo_button", user.ingame.gameObject);
        UndoControlScript undo = undoButton.AddComponent<UndoControlScript>();
        undoButton.AddComponent<Button>();
        user.undoImage = Make("undo_image", undoButton);
        user.undoCountText = Add<Text>("undo_count", user.undoImage);

        // The middle: main menu, table selection, the game and the settings.
        GameObject middle = Make("middle", main);
        control.middle = Rect(middle);
        MiddleScript middleScript = middle.AddComponent<MiddleScript>();
        middleScript.backgroundList = Sprites("board_background", tables);
        // The middle starts transparent and fades in over one second.
        Fade(middle, 0, 1, 1f);

        middleScript.mainMenu = Rect(Make("main_menu", middle));
        Add<ButtonScript>("play_now", middleScript.mainMenu.gameObject).type = ButtonType.PLAYNOW;
        Add<ButtonScript>("tables", middleScript.mainMenu.gameObject).type = ButtonType.TABLES;
        DailyBonusScript bonus = Add<DailyBonusScript>("daily_bonus", middleScript.mainMenu.gameObject);
        GameObject bonusPanel = Make("daily_bonus_panel", bonus.gameObject);
        bonus.dailyBonus = Rect(bonusPanel);
        bonus.dailyAnimation = Fade(bonusPanel, 0, 1, 0.5f);
        bonus.coinText = Add<Text>("daily_bonus_coin", bonusPanel);

        TablePanelScript tablePanel = Add<TablePanelScript>("table_selection", middle, false);
        middleScript.tableSelection = Rect(tablePanel.gameObject);
        tablePanel.backgroundList = Sprites("table_background", tables);
        // The table tile has no parent, so it sits outside both roots: Collect never reaches it
        // and Visible never lists it. The table panel keeps it as tablePiece.
        TableSelectionScript tile = Make("table_tile", null).AddComponent<TableSelectionScript>();
        tile.bg = tile.gameObject.AddComponent<Image>();
        GameObject unlocked = Make("unlocked_table", tile.gameObject);
        Add<Text>("table_min_text", unlocked);
        Add<Text>("table_max_text", unlocked);
        Add<Text>("level_text", Make("locked_table", tile.gameObject));
        tablePanel.tablePiece = Rect(tile.gameObject);

        // The ingame view starts hidden, so Show prints no board until it is activated.
        middleScript.ingame = Rect(Make("ingame", middle, false));
        GameObject board = Make("board", middleScript.ingame.gameObject);
        board.AddComponent<Image>();
        // BoardControlScript looks up the AIBoardControlScript on this same object with
        // GetComponent.
        board.AddComponent<AIBoardControlScript>();
        BoardControlScript boardControl = board.AddComponent<BoardControlScript>();
        // The undo control and the board are linked both ways; the undo side holds only the
        // board's RectTransform.
        boardControl.undoControl = undo;
        undo.boardControl = Rect(board);
        GameObject allowedMoves = Make("allowed_moves", board);
        allowedMoves.AddComponent<AllowedMovesPanelScript>();
        boardControl.allowedMovesPanel = Rect(allowedMoves);
        // There are 64 squares named "x_y". Run reads characters 0 and 2 of these names as digits,
        // and Show looks them up by this exact name. Positions step 132.5 units: 0_0 sits at (70,
        // 67.5) and 7_7 at (997.5, 995).
        for (int x = 0; x < 8; x++)
            for (int y = 0; y < 8; y++)
            {
                AllowedMoveScript square = Add<AllowedMoveScript>(x + "_" + y, allowedMoves);
                square.boardControl = Rect(board);
                Rect(square.gameObject).anchoredPosition = new Vector2(x * 132.5f + 70f, y * 132.5f + 67.5f);
                // Show marks a square with * while its turn_user child is active.
                Make("turn_user", square.gameObject, false);
                Make("turn_opponent", square.gameObject, false);
            }
        // The piece template has no parent, so it is never visible and PieceAt never finds it.
        // BoardControlScript.place clones it into the board and activates each clone.
        BoardPieceScript piece = Make("piece", null).AddComponent<BoardPieceScript>();
        piece.boardControl = Rect(board);
        piece.gameObject.AddComponent<SimpleMoveAnimation>();
        // All seven parts start hidden; Show reads forced_move and pressed_user to choose a
        // square's mark.
        foreach (string part in new string[] { "white_piece", "white_piece_dama", "black_piece", "black_piece_dama", "pressed_user", "pressed_opponent", "forced_move" })
            Make(part, piece.gameObject, false);
        boardControl.piecePrefab = Rect(piece.gameObject);

        GameObject settings = Make("settings", middle, false);
        middleScript.settings = Rect(settings);
        Setting("music", settings, SettingControlType.MUSIC);
        Setting("sound", settings, SettingControlType.SOUND);
        Setting("speed", settings, SettingControlType.SPEED);
        ProfileSettingsScript profile = Add<ProfileSettingsScript>("profile", settings);
        profile.usernameField = Add<InputField>("name_field", profile.gameObject);
        profile.avatarSelect = Avatar("avatar_selection", profile.gameObject, AvatarScript.AvatarType.SELECTION);
        profile.avatarSelect.GetComponent<AvatarSelectionAnimation>().time = 0.3f;
        // Each of the four avatar images gets a select script that points back at the selection
        // avatar, plus a CanvasGroup.
        foreach (RectTransform image in profile.avatarSelect.typesImages)
        {
            image.gameObject.AddComponent<AvatarSelectScript>().avatar = Rect(profile.avatarSelect.gameObject);
            image.gameObject.AddComponent<CanvasGroup>();
        }

        // The popup and its four views.
        PopupScript popupScript = popup.AddComponent<PopupScript>();
        // The popup fades in over 0.3 seconds while its panel slides up from y -1920 to 0.
        Fade(popup, 0, 1, 0.3f);
        GameObject panel = Make("popup_panel", popup);
        popupScript.moveAnimation = Move(panel, new Vector2(0, -1920), new Vector2(0, 0), 0.3f);
        popupScript.titleText = Add<Text>("popup_title", panel);
        // The four popup views all start hidden.
        popupScript.notification = Make("notification", panel, false);
        popupScript.notificationMessageText = Add<Text>("notification_message", popupScript.notification);
        Button("notification_close", popupScript.notification, popupScript.close);
        popupScript.tableMoneySelection = Make("table_money_selection", panel, false);
        popupScript.moneySelectionSlider = Add<Slider>("bet_slider", popupScript.tableMoneySelection);
        // The slider's value is ignored here; each change calls updateText.
        popupScript.moneySelectionSlider.onValueChanged.AddListener(value => popupScript.updateText());
        popupScript.moneySelectionMessageText = Add<Text>("bet_text", popupScript.tableMoneySelection);
        Button("bet_play", popupScript.tableMoneySelection, popupScript.playTable);
        Button("bet_close", popupScript.tableMoneySelection, popupScript.close);
        popupScript.ingameChoice = Make("ingame_choice", panel, false);
        Button("quit_yes", popupScript.ingameChoice, popupScript.quitGame);
        Button("quit_no", popupScript.ingameChoice, popupScript.close);

        GameObject endGame = Make("endgame_view", panel, false);
        popupScript.endGameView = endGame;
        // PopupEndgameView is made with new, not added as a component, so it holds references only
        // and has no object of its own.
        PopupEndgameView view = new PopupEndgameView();
        popupScript.endGameViewComponents = view;
        view.avatar = Avatar("endgame_avatar", endGame, AvatarScript.AvatarType.OPPONENT);
        // The gold grows from scale 1 to 1.2 over 0.2 seconds.
        view.goldScaleAnimation = Add<ScaleAnimation>("gold", endGame);
        view.goldScaleAnimation.from = new Vector3(1, 1, 1);
        view.goldScaleAnimation.to = new Vector3(1.2f, 1.2f, 1);
        view.goldScaleAnimation.time = 0.2f;
        view.goldText = Add<Text>("gold_text", view.goldScaleAnimation.gameObject);
        view.goldIncreaseAnimation = view.goldText.gameObject.AddComponent<TextValueIncreaseAnimation>();
        view.goldIncreaseAnimation.field = view.goldText;
        view.goldIncreaseAnimation.isCoin = true;
        view.goldIncreaseAnimation.time = 1f;
        view.goldIncreaseText = Add<Text>("gold_increase_text", endGame);
        view.experienceText = Add<Text>("experience_text", endGame);
        view.experienceBar = Add<ExperienceBarScript>("experience_bar", endGame);
        view.experienceBar.fill = Rect(Make("experience_fill", view.experienceBar.gameObject));
        view.experienceBar.levelText = Add<Text>("experience_level", view.experienceBar.gameObject);
        view.experienceBar.levelUpAnimation = Add<LevelUpAnimation>("level_up", view.experienceBar.gameObject);
        // The arrow is a parentless, hidden template. Move and Fade set it to position (0, 0) and
        // alpha 0 before any copy is made.
        GameObject arrow = Make("arrow", null, false);
        Move(arrow, new Vector2(0, 0), new Vector2(0, 75), 0.5f);
        Fade(arrow, 0, 1, 0.25f);
        view.experienceBar.levelUpAnimation.arrowPrefab = Rect(arrow);
        view.endGameAnimation = Add<EndGameAnimation>("endgame_animation", endGame);
        view.endGameAnimation.victory = Make("victory", view.endGameAnimation.gameObject, false);
        view.endGameAnimation.victory.AddComponent<ContantRotationAnimation>();
        view.endGameAnimation.loss = Make("loss", view.endGameAnimation.gameObject, false);
        view.winnerCrownAnimation = Fade(Make("winner_crown", endGame), 0, 1, 0.5f);
        // The end view shares the CrownControlScript that sits on main.
        view.crownControl = crowns;
        Button("endgame_close", endGame, popupScript.close);
    }

    // The visible objects in the scene, in its order: the same name twice gets ".0", ".1" and so on.
    public Dictionary<string, GameObject> Visible()
    {
        // Depth first: all of main, then all of popup.
        List<GameObject> found = new List<GameObject>();
        Collect(main, found);
        Collect(popup, found);
        // First pass: count how many visible objects share each name.
        Dictionary<string, int> counts = new Dictionary<string, int>();
        foreach (GameObject gameObject in found)
            counts[gameObject.name] = counts.GetValueOrDefault(gameObject.name) + 1;
        // Second pass: give a shared name a suffix in tree order, so two visible objects named
        // "gold" become "gold.0" and "gold.1", while a name seen once keeps no suffix. Only
        // visible objects are counted, so a suffix can change when another object of the same name
        // is shown or hidden.
        Dictionary<string, int> seen = new Dictionary<string, int>();
        Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
        foreach (GameObject gameObject in found)
        {
            int index = seen.GetValueOrDefault(gameObject.name);
            seen[gameObject.name] = index + 1;
            named[counts[gameObject.name] > 1 ? gameObject.name + "." + index : gameObject.name] = gameObject;
        }
        return named;
    }

    static void Collect(GameObject gameObject, List<GameObject> found)
    {
        // activeSelf is checked before the children, so one hidden object hides its whole subtree.
        if (!gameObject.activeSelf)
            return;
        found.Add(gameObject);
        foreach (Transform child in gameObject.transform.children)
            Collect(child.gameObject, found);
    }

    public GameObject Find(string name)
    {
        // Rebuilds the whole map on every call; a hidden or unknown name gives null.
        return Visible().GetValueOrDefault(name);
    }

    // The piece standing on a square, as a tap there hits it.
    public static BoardPieceScript PieceAt(Dictionary<string, GameObject> visible, int x, int y)
    {
        // Returns the first match in visible order, or null. Only visible clones can match, never
        // the hidden template.
        foreach (GameObject gameObject in visible.Values)
        {
            BoardPieceScript piece = gameObject.GetComponent<BoardPieceScript>();
            if (piece != null && piece.x == x && piece.y == y)
                return piece;
        }
        return null;
    }

    public string Run(string line)
    {
        // Splits into at most three words, so the last one keeps its spaces: "type name_field red
        // fox" gives the text "red fox". An empty line gives no words and falls through to the
        // help text.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "show")
            return Show();
        if (command == "wait" && words.Length == 2)
        {
            // Converts seconds to frames: "wait 0.5" at a target of 60 frames per second runs 30
            // frames. Zero or negative runs none, Host.quit stops the loop early, and a non-number
            // throws FormatException.
            for (int frames = (int)Math.Round(float.Parse(words[1]) * Application.targetFrameRate); frames > 0 && !Host.quit; frames--)
                Host.Frame();
            return "";
        }
        if (command == "key" && words.Length == 2 && words[1] == "escape")
        {
            Host.Press(KeyCode.Escape);
            // One frame runs after the key press.
            Host.Frame();
            return "";
        }
        // Every remaining command needs a visible object named by its second word.
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null)
            return words.Length > 1 ? "no visible object " + words[1] + "\n" : "commands: show, click NAME, type NAME TEXT, slide NAME VALUE, key escape, wait SECONDS, quit\n";
        if (command == "click")
        {
            // A click on a square such as "3_2" goes to the piece standing on x 3, y 2 if there is
            // one, otherwise to the square itself.
            AllowedMoveScript square = target.GetComponent<AllowedMoveScript>();
            BoardPieceScript piece = square == null ? null : PieceAt(Visible(), target.name[0] - '0', target.name[2] - '0');
            Host.Click(piece != null ? piece.gameObject : target);
        }
        else if (command == "type" && target.GetComponent<InputField>() != null)
        {
            InputField field = target.GetComponent<InputField>();
            // A missing third word clears the field. onEndEdit is then invoked by hand, as
            // finishing an edit would.
            field.text = words.Length > 2 ? words[2] : "";
            field.onEndEdit.Invoke(field.text);
        }
        else if (command == "slide" && words.Length > 2 && target.GetComponent<Slider>() != null)
            target.GetComponent<Slider>().value = float.Parse(words[2]);
        else
            return "cannot " + line + "\n";
        return "";
    }

    public string Show()
    {
        StringBuilder text = new StringBuilder();
        PopupScript popupScript = PopupScript.getInstance();
        text.AppendLine("screen: " + MainControlScript.getInstance().currentScreen);
        text.AppendLine("popup: " + (popupScript.checkVisible() ? popupScript.titleText.text : "none"));
        Dictionary<string, GameObject> visible = Visible();
        // Prints every visible Text under its Visible key, suffixes included.
        foreach (KeyValuePair<string, GameObject> named in visible)
            if (named.Value.GetComponent<Text>() != null)
                text.AppendLine("  " + named.Key + ": " + named.Value.GetComponent<Text>().text);
        if (visible.ContainsKey("board"))
        {
            text.AppendLine("board (w, b: men; W, B: kings; * a square to move to, ! a forced capture, ^ the piece selected):");
            // Rows run from y 7 down to 0, so row 0 prints at the bottom above the column footer.
            for (int y = 7; y >= 0; y--)
            {
                text.Append("  " + y + " ");
                for (int x = 0; x < 8; x++)
                {
                    BoardPieceScript piece = PieceAt(visible, x, y);
                    string mark = visible[x + "_" + y].transform.FindChild("turn_user").gameObject.activeSelf ? "*" : " ";
                    if (piece == null)
                        text.Append("." + mark + " ");
                    else
                        text.Append("Bb wW"[piece.color + 2] + (piece.transform.FindChild("forced_move").gameObject.activeSelf ? "!" : piece.transform.FindChild("pressed_user").gameObject.activeSelf ? "^" : mark) + " ");
                }
                text.AppendLine();
            }
            text.AppendLine("    0  1  2  3  4  5  6  7");
        }
        float music, sound;
        // The mixer values are printed as they are, in decibels.
        SoundControlScript.getInstance().master.GetFloat("musicVolume", out music);
        SoundControlScript.getInstance().master.GetFloat("soundVolume", out sound);
        text.AppendLine("volumes: music " + music + " dB, sound " + sound + " dB");
        // Host.labels are joined with " | ".
        text.AppendLine("labels: " + string.Join(" | ", Host.labels));
        return text.ToString();
    }
}
