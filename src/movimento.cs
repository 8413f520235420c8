/*
 * Moves the object by swipes of the first touch. The start point is saved when the touch begins
 * and compared when it ends; the phases in between are ignored. An upward swipe longer than
 * minSwipeDistY raises it by 2. A sideways swipe longer than minSwipeDistX shifts it 1 left or
 * right. One diagonal swipe can do both.
 */
using UnityEngine;
using UnityEngine.UI;

public class movimento : MonoBehaviour
{
    public float minSwipeDistY;
    public float minSwipeDistX;

    private Vector2 startPos;


    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;

                case TouchPhase.Ended:
                     
                    float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                    // Example: start (100, 100), end (160, 300), both limits 50. The vertical 200
                    // and the horizontal 60 both pass, giving +2 up and +1 right.
                    if (swipeDistVertical > minSwipeDistY) {
                        float swipeValue = Mathf.Sign(touch.position.y - startPos.y);


                          // A downward swipe passes the distance check but moves nothing.
                          if (swipeValue > 0) {
                            transform.localPosition += new Vector3(0,2, 0); }  
                        }

                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;

                    if (swipeDistHorizontal > minSwipeDistX)
                    {

                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x);

                        if (swipeValue > 0) {
                            transform.localPosition += new Vector3(1, 0, 0); }
                        if (swipeValue < 0)
                        {
                            transform.localPosition += new Vector3(-1, 0, 0);
                        }

                    }


                    break;

            }
        }
        


    }  
    
}
