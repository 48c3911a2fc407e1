/*
 * Scrolls this object's texture vertically by moving its material's main texture offset every
 * frame. When the game controller raises StartBackgroundScroll, the speed resets to the
 * controller's BackgroundSpeed. After a one-second coroutine delay, the speed eases toward zero by
 * the controller's BackgroundDecc fraction each frame. Start fetches the controller and renderer,
 * so it must run before Update.
 */
using UnityEngine;
using System.Collections;

public class BackgroundController : MonoBehaviour
{
    private const float FAST_SPEED = 2.0f;
    private const float SLOW_SPEED = 0.01f;
    public GameObject gameControllerObject;
    public float speed;
    GameController gameController;
    float newSpeed = 0f;
    public float pos;

    Renderer myRenderer;
    float _lastChange = 0.0f;

    bool StartSlowBackground;
    bool delayStarted;

    bool reset;

    // Use this for initialization
    void Start()
    {
        InitializeGameObjects();
        _lastChange = 0.0f;
        newSpeed = 0;
        speed = gameController.BackgroundSpeed;
        delayStarted = false;
        reset = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.StartBackgroundScroll)
        {
            // The flag is cleared here so each request resets speed and the delay only once.
            gameController.StartBackgroundScroll = false;
            StartSlowBackground = false;
            speed = gameController.BackgroundSpeed;
            newSpeed = 0;
            delayStarted = false;
        }
        if (StartSlowBackground)
        {         
            // Each frame closes a fixed fraction of the gap to newSpeed (0); for example, speed 2
            // with BackgroundDecc 0.1 gives 1.8, then 1.62.
            speed = speed + (newSpeed - speed) * gameController.BackgroundDecc;
        } else {
            // delayStarted keeps a new Delay coroutine from starting on every frame of the wait.
            if (!delayStarted)
            StartCoroutine(Delay());
        }

        
        pos += speed * Time.deltaTime;
        // This wraps the offset below 1 so it stays small while the repeating texture looks the
        // same; for example, 1.3 becomes 0.3.
        pos = pos % 1.0f;
        Vector2 offset = new Vector2(0, pos);
        myRenderer.material.mainTextureOffset = offset;
    }

    IEnumerator Delay()
    {
        delayStarted = true;
        yield return new WaitForSeconds(1.0f);
        StartSlowBackground = true;
    }

    void InitializeGameObjects()
    {
        StartSlowBackground = false;
        gameController = gameControllerObject.GetComponent<GameController>();
        myRenderer = gameObject.GetComponent<Renderer>();
    }
}
