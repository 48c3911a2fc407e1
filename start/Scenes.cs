/*
 * Builds the Logo, MainMenu and Game scenes as object trees for Host: Register maps each name to a
 * builder, and Host.Load calls that builder after destroying the previous scene's objects. Each
 * builder fills the controllers' public fields, mostly gameControllerObject, before any Start
 * runs, because Start comes only with the first Step. Creation order still matters where Find or
 * Host.ColliderAt choose among several objects, since both take the one created last.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes Logo, MainMenu and Game as their scene files would build them: objects named after
/// the fields that hold them, their components, the public fields wired and the buttons' listeners.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("Logo", () => Make("Logo").AddComponent<LogoController>());
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Game", Game);
    }

    static void MainMenu()
    {
        var controller = Make("GameController");
        var menu = controller.AddComponent<MenuGameController>();

        menu.bonfire = Animated("Bonfire", -3, -1, tag: "Bonfire");
        Collider(menu.bonfire, 2, 2);
        menu.bonfire.AddComponent<MenuSmokeController>().gameControllerObject = controller;

        // The zone is a trigger without a body and the shark is a body, so each physics step tests
        // the pair: at y -4 they overlap while the shark's x stays within 3.5 of the zone's (half
        // of 1 plus 6), and OnTriggerExit2D goes to both once it moves further.
        Collider(Make("SharkZone", 0, -4), 6, 1).isTrigger = true;
        var shark = Make("Shark", 0, -4, tag: "Shark");
        shark.AddComponent<Rigidbody2D>();
        Collider(shark, 1, 1);
        shark.AddComponent<MenuSharkController>().gameControllerObject = controller;

        menu.mine = Animated("Mine", 0, 1);
        var player = Animated("Player", 0, 0);
        player.AddComponent<AudioSource>();
        var menuPlayer = player.AddComponent<MenuPlayerController>();
        menuPlayer.gameControllerObject = controller;
        menuPlayer.mine = menu.mine;
        menuPlayer.explosion = Animated("Explosion", 0, 2);

        var canvas = Make("Canvas");
        var uiContainer = canvas.AddComponent<Canvas>();
        var gameStart = canvas.AddComponent<MenuGameStartController>();
        gameStart.gameControllerObject = controller;
        // No listener yet: MenuGameStartController.Start adds StartGame to this button, so a click
        // on StartButton before the first frame has run does nothing.
        gameStart.startButton = Button("StartButton", 0, 4, canvas, null).GetComponent<Button>();

        var credits = Make("Credits", active: false);
        Button("CreditsButton", 4, 4, canvas, () => credits.SetActive(true));
        // CloseCredits sits under the inactive Credits, so it is inactive in the hierarchy and
        // GameObject.Find misses it until CreditsButton has shown Credits.
        Button("CloseCredits", 0, 0, credits, () => credits.SetActive(false));

        var surfboard = Make("Surfboard", 3, -1, tag: "Surfboard");
        Collider(surfboard, 2, 2);
        var surfboardController = surfboard.AddComponent<MenuSurfboardController>();
        surfboardController.gameControllerObject = controller;
        surfboardController.uiContainer = uiContainer;
        surfboardController.credits = credits;
        surfboardController.redArrow = Make("RedArrow", 3, 1);
        surfboardController.howToPlay = Make("HowToPlay", active: false);
        // This close target has a collider and a tag but no Button; while HowToPlay is hidden,
        // Host leaves it out of its colliders, so its 1 by 1 box around world (4, 4) can be hit
        // only after HowToPlay is active.
        Collider(Make("Close_howToPlay", 4, 4, surfboardController.howToPlay, "Close_howToPlay"), 1, 1);
    }

    static void Game()
    {
        var controller = Make("GameController");
        var game = controller.AddComponent<GameController>();
        controller.AddComponent<AudioSource>();

        var background = Make("Background");
        background.AddComponent<Renderer>();
        background.AddComponent<BackgroundController>().gameControllerObject = controller;

        game.platform = Animated("Platform", 0, -2);
        game.platform.AddComponent<Rigidbody2D>();
        game.platform.AddComponent<PlatformController>().gameControllerObject = controller;

        game.targetBar = Animated("TargetBar", 0, 3.8f);
        // The arrows start at x -5 and the boundaries sit at -1 and 1; moving from there at
        // TargetBarController's 5 units per second, they enter the target after 0.8 s and pass the
        // right boundary after 1.2 s, which ends the game if no touch came.
        game.arrows = Animated("Arrows", -5, 3.8f);
        game.arrows.AddComponent<Rigidbody2D>();
        // A child's position is its parent's plus its own, so these two ride 0.3 below and 0.3
        // above the moving arrows.
        game.underArrow = Animated("UnderArrow", 0, -0.3f, game.arrows);
        game.upperArrow = Animated("UpperArrow", 0, 0.3f, game.arrows);
        game.leftBoundary = Animated("LeftBoundary", -1, 3.8f);
        game.rightBoundary = Animated("RightBoundary", 1, 3.8f);
        game.targetBar.AddComponent<TargetBarController>().gameControllerObject = controller;

        game.player = Animated("Player", 0, 0);
        game.player.AddComponent<PlayerController>().gameControllerObject = controller;
        game.mineLeft = Animated("MineLeft", -3, -2);
        game.mineLeft.AddComponent<MineLeftController>().gameControllerObject = controller;
        game.mineRight = Animated("MineRight", 3, -2);
        game.mineRight.AddComponent<MineRightController>().gameControllerObject = controller;
        game.explosion = Animated("Explosion", 0, -1);
        game.explosion.AddComponent<AudioSource>();
        game.explosion.AddComponent<ExplosionController>().gameControllerObject = controller;

        game.powerBar = Animated("PowerBar", -5, 8);
        game.powerBar.AddComponent<PowerBarController>().gameControllerObject = controller;
        game.powerUp = Animated("PowerUp", 0, 0);
        game.powerUp.AddComponent<PowerUpController>().gameControllerObject = controller;
        game.impulse = Animated("Impulse", 0, -1);
        game.powerUpExplosion = Animated("PowerUpExplosion", 0, 0);

        // Coins park at y 12 and at y -12; the outer trigger holds both.
        var outer = Make("OuterCollidier");
        // The outer trigger is created before the coins, so at a point inside both,
        // Host.ColliderAt, which takes the last match, returns the coin. Its 20 by 40 box keeps a
        // 1 by 1 coin overlapping while the coin's y is within 20.5 of 0 and its x within 10.5.
        Collider(outer, 20, 40).isTrigger = true;
        outer.AddComponent<OuterCollidierController>();
        var coins = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // i + 1 gives the suffixes 01, 02 and 03, which the coin object's tag and its child's
            // name share; the third child shows Coin_minus and the other two Coin_plus.
            string number = "0" + (i + 1);
            coins[i] = Make("Coin_collidier_" + number, tag: "Coin_" + number);
            coins[i].transform.localPosition = new Vector3(0, 12, 4);
            coins[i].AddComponent<Rigidbody2D>();
            Collider(coins[i], 1, 1);
            coins[i].AddComponent<AudioSource>();
            coins[i].AddComponent<CoinController>().gameControllerObject = controller;
            Animated("Coin_" + number, 0, 0, coins[i]).AddComponent<SpriteRenderer>().sprite =
                new Sprite { name = i == 2 ? "Coin_minus" : "Coin_plus" };
        }
        game.coin_collidier_01 = coins[0];
        game.coin_collidier_02 = coins[1];
        game.coin_collidier_03 = coins[2];

        var canvas = Make("Canvas");
        game.uiContainer = canvas.AddComponent<Canvas>();
        var gameOver = canvas.AddComponent<GameOverController>();
        gameOver.gameControllerObject = controller;
        game.scoreText = Make("Score", 0, 9, canvas).AddComponent<Text>();
        game.highscoreText = Animated("Highscore", 0, 7, canvas).AddComponent<Text>();
        game.gameOver = Animated("GameOver", 0, 5, canvas);
        game.buttonPlayAgain = Button("PlayAgain", -2, 2, canvas, gameOver.PlayAgainPressed);
        game.buttonGoToMenu = Button("GoToMenu", 2, 2, canvas, gameOver.GoToMenuPressed);
        game.buttonPlayAgain.AddComponent<Animator>();
        game.buttonGoToMenu.AddComponent<Animator>();
        // These and every other SetActive call made during a build print no log line, because
        // Host.Print returns while a scene is loading.
        game.buttonPlayAgain.SetActive(false);
        game.buttonGoToMenu.SetActive(false);
        game.fadePanel = gameOver.fadePanel = Animated("FadePanel", 0, 0, canvas);
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        // Set after the parent is assigned, so x and y are relative to the parent; with no parent
        // they are world coordinates.
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Animated(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var gameObject = Make(name, x, y, parent, tag);
        gameObject.AddComponent<Animator>();
        return gameObject;
    }

    static BoxCollider2D Collider(GameObject gameObject, float width, float height)
    {
        var collider = gameObject.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        return collider;
    }

    static GameObject Button(string name, float x, float y, GameObject parent, UnityAction onClick)
    {
        var gameObject = Make(name, x, y, parent);
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }
}
