/*
 * Drives one falling coin. Once IsRunning is set from outside, the first Update picks an animator
 * mode weighted by the controller's Score and a random downward speed, and FixedUpdate applies
 * that speed to the Rigidbody2D. A touch that begins on a collider sharing this object's tag
 * collects the coin: the child sprite's name decides whether the controller hears of a plus or
 * minus coin and which clip plays, unless the "Mute" pref is nonzero. Collecting or falling to y ≤
 * -12 sets mode 0 and clears IsRunning and isInit. Only falling also moves the coin back to (0,
 * 12, 4) and stops it.
 */
using UnityEngine;
using System;

public class CoinController : MonoBehaviour
{
    private const float MIN_SPEED = -11f;
    private const float MAX_SPEED = -15f;
    private const string PLUS_COIN_SPRITE_NAME = "Coin_plus";
    private const string MINUS_COIN_SPRITE_NAME = "Coin_minus";
    public GameObject gameControllerObject;
    public AudioClip coinCollectPositive;
    public AudioClip coinCollectPositiveFinal;
    public AudioClip coinCollectNegative;
    GameController gameController;
    AudioSource coinCollectSound;
    Animator animatorCoin;
    float posX;
    public bool IsRunning { get; set; }
    Rigidbody2D rigidBodyCoin;
    float speed;
    bool isInit;
    SpriteRenderer spriteRendererCoin;

    // Use this for initialization
    void Start()
    {
        InitializeComponents();
    }

    void InitCoin()
    {
        int rand;
        if (gameController.Score >= 50)
        {
            // At score 50 or more, mode 2 has a 1/2 chance, and modes 3 and 4 have 1/4 each.
            rand = UnityEngine.Random.Range(0, 2);
            if (rand == 0)
            {
                animatorCoin.SetInteger("Coin_mode", 2);
            }
            else
            {
                rand = UnityEngine.Random.Range(0, 2);
                if (rand == 0)
                {
                    animatorCoin.SetInteger("Coin_mode", 3);
                }
                else
                {
                    animatorCoin.SetInteger("Coin_mode", 4);
                }
            }
        }
        else if(gameController.Score >= 20)
        {
            // From 20 to 49, Range(0, 3) yields 0, 1 or 2, giving modes 3 and 4 a 1/3 chance each
            // and mode 2 a 1/3 chance.
            rand = UnityEngine.Random.Range(0, 3);
            if(rand == 0 || rand == 1)
            {
                rand = UnityEngine.Random.Range(0, 2);
                if (rand == 0)
                {
                    animatorCoin.SetInteger("Coin_mode", 3);
                }
                else
                {
                    animatorCoin.SetInteger("Coin_mode", 4);
                }
            }
            else
            {
                animatorCoin.SetInteger("Coin_mode", 2);
            }
        }
        else
        {
            // Below 20, values 0 and 1 give mode 1 (chance 2/3) and value 2 gives mode 2 (chance
            // 1/3).
            rand = UnityEngine.Random.Range(0, 3);
            if (rand == 0 || rand == 1)
            {
                animatorCoin.SetInteger("Coin_mode", 1);
            }
            else if (rand == 2)
            {
                animatorCoin.SetInteger("Coin_mode", 2);
            }
            else
            {
                rand = UnityEngine.Random.Range(0, 2);
                if (rand == 0)
                {
                    animatorCoin.SetInteger("Coin_mode", 3);
                }
                else
                {
                    animatorCoin.SetInteger("Coin_mode", 4);
                }
            }
        }
        // Both bounds are negative, so the velocity always points downward, between 11 and 15
        // units per second.
        speed = UnityEngine.Random.Range(MIN_SPEED, MAX_SPEED);
    }

    // Update is called once per frame
    void Update()
    {
        if (IsRunning)
        {
            // isInit makes the mode and speed roll happen once per run; both reset paths clear it
            // for the next run.
            if (!isInit)
            {
                InitCoin();
                isInit = true;
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // A zero-direction ray from the touch's world point returns the collider lying
                    // under that point.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
                    if (hit.collider != null && hit.collider.CompareTag(gameObject.tag))
                    {
                        // The sprite shown by the animator's current mode decides whether this
                        // coin counts as plus or minus.
                        if(spriteRendererCoin.sprite.name.Equals(MINUS_COIN_SPRITE_NAME))
                        {
                            coinCollectSound.clip = coinCollectNegative;
                            coinCollectSound.volume = 1.0f;
                            gameController.CoinCollected(false);
                        }
                        else
                        {
                            gameController.CoinCollected(true);
                            // IsPowerUp is read after CoinCollected(true) has run.
                            if (gameController.IsPowerUp)
                            {
                                coinCollectSound.clip = coinCollectPositiveFinal;
                            }
                            else
                            {
                                coinCollectSound.clip = coinCollectPositive;
                            }
                            coinCollectSound.volume = 0.5f;
                        }
                        // A missing "Mute" key reads as 0, so sound plays by default.
                        if (PlayerPrefs.GetInt("Mute", 0) == 0)
                        {
                            coinCollectSound.Play();
                        }                        
                        animatorCoin.SetInteger("Coin_mode", 0);
                        IsRunning = false;
                        isInit = false;
                    }
                }
            }
        }
        // This check runs even when IsRunning is false, so a coin below the threshold is always
        // sent back to the top.
        if(transform.localPosition.y <= -12)
        {
            animatorCoin.SetInteger("Coin_mode", 0);
            IsRunning = false;
            isInit = false;
            gameObject.transform.localPosition = new Vector3(0, 12, 4);
            // Zero speed holds the coin still at the top, since FixedUpdate keeps applying this
            // speed until the next InitCoin.
            speed = 0;
        }
    }
    void FixedUpdate()
    {
        // The velocity is overwritten on every physics step, so gravity or collisions cannot
        // change the fall speed.
        rigidBodyCoin.velocity = new Vector2(0f, speed);
    }

    void InitializeComponents()
    {
        coinCollectSound = GetComponent<AudioSource>();
        gameController = gameControllerObject.GetComponent<GameController>();
        // The animator and sprite renderer both sit on the first child, not on this object.
        animatorCoin = transform.GetChild(0).gameObject.GetComponent<Animator>();
        rigidBodyCoin = GetComponent<Rigidbody2D>();
        spriteRendererCoin = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        IsRunning = false;
        isInit = false;
    }
}
