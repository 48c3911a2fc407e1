using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Menu shark that patrols back and forth, turning whenever it leaves a trigger collider. Tapping
/// it gives a short speed burst. It ignores touches while the game runs.
/// </summary>
public class MenuSharkController : MonoBehaviour
{
    private Rigidbody2D rb;
    private float speed;
    private int userTouchCount;

    //GameController
    private MenuGameController gameController;
    public GameObject gameControllerObject;


    // Use this for initialization
    void Start()
    {
        userTouchCount = 0; //Touch counter of the game object.
        // The sign of speed is the direction of travel, so the shark starts moving along negative
        // X at 1 unit per second.
        speed = -1; //Initial speed of the game object.

        //Initialize gameObjects
        InitializeGameObjects();
    }

    //The speed of the game object changes when the object leaves the collider.
    void OnTriggerExit2D(Collider2D other)
    {
        // The facing is chosen from the sign before it is negated below, so it matches the old
        // direction of travel.
        if (speed <= 0)
        {
            transform.rotation = new Quaternion(0.0f, 180f, 0.0f, 0.0f); //The object must face the home screen on the Y axis.
        }
        else
        {
            transform.rotation = new Quaternion(0.0f, 0f, 0.0f, 0.0f); //The object must face the home screen on the Y axis.
        }
        // Multiplying by -1 keeps the magnitude, so the scaling in SpeedUpShark still divides back
        // exactly.
        speed = speed * -1; //The speed is inverted since the object is running on the ground.
    }

    //Normalized update of the gameObject.
    void FixedUpdate()
    {
        //The velocity vector on the Y axis is 0 and the speed on the X axis.
        rb.velocity = new Vector2(speed, 0);
    }

    void Update()
    {

        if (gameController.IsGameRunning()) //If playing and in the game...
        {
            return; //...return nothing.
        }

        if (Input.touchCount > 0) //"touchCount" is the count of fingers.
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began) //"phase" is type of touch and "began" is the first touch.
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero); //Cast a ray at the point of the first touch to find the touched object.

                //If "hit" collides and if the tag of the touched object matches...
                if (hit.collider != null && hit.collider.CompareTag("Shark"))
                {
                    // Only the tap that raises the count from 0 to 1 runs a full burst. Taps
                    // during a burst raise it to 2, and that coroutine lowers it again at once.
                    userTouchCount = userTouchCount + 1; //... add +1 to the object's touch meter (meaning object is under touch).
                    StartCoroutine(SpeedUpShark()); //...start the animation.
                }
            }
        }
    }

    IEnumerator SpeedUpShark()
    {
        if (userTouchCount > 1)
        {
            userTouchCount = userTouchCount - 1; //Decrease 1 from the touch meter (in order to finish the touch).
            yield break;
        }
        // Each factor is divided back out, so a turn during the burst is kept. For example, -1
        // becomes -5 for 0.5 s, then -4, -3 and -2 for 0.2 s each, and ends at -1 after 1.1 s.
        speed = speed * 5;
        yield return new WaitForSeconds(0.5f);
        speed = speed / 5;

        speed = speed * 4;
        yield return new WaitForSeconds(0.2f);
        speed = speed / 4;

        speed = speed * 3;
        yield return new WaitForSeconds(0.2f);
        speed = speed / 3;

        speed = speed * 2;
        yield return new WaitForSeconds(0.2f);
        speed = speed / 2;

        speed = speed * 1;
        userTouchCount = userTouchCount - 1; //Decrease 1 from the touch meter (in order to finish the touch).
    }

    //Funcion to initialize gameObjects
    void InitializeGameObjects()
    {
        rb = GetComponent<Rigidbody2D>(); //Load of the gameObject.

        gameController = gameControllerObject.GetComponent<MenuGameController>(); //Load the game controller.
    }
}
