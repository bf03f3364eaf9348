/*
 * Turns this object about its vertical axis in LateUpdate, either by a one-finger horizontal drag
 * or by a steady spin while ButonSağ is set. A left-button release or a single touch inside the
 * central screen zone clears ButonSağ; a right-button release or a second touch inside the zone
 * sets it again. The zone spans a third to three quarters of the width and a quarter to three
 * quarters of the height, e.g. x 640–1440 and y 270–810 on a 1920×1080 screen.
 */
using UnityEngine;

public class GarajArabaDondur : MonoBehaviour
{
    float x;
    float pointer_x;
    float pointer_y;
    public bool ButonSağ=true;
    /// <summary>
    /// Spin speed in degrees per second; 3 at 60 fps gives 0.05 degrees a frame.
    /// </summary>
    public float DonusHizi=3f;

    // Use this for initialization
    void Start()
    {
        pointer_x = Input.GetAxis("Mouse X");
        pointer_y = Input.GetAxis("Mouse Y");
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (Input.mousePosition.x > Screen.width/3f) {
                if(Input.mousePosition.x < (Screen.width * 0.75))
                {
                    if (Input.mousePosition.y > Screen.height / 4f)
                    {
                        if(Input.mousePosition.y < (Screen.height * 0.75))
                        {
                            ButonSağ = false;
                        }
                    }
                }
                
            }
            
        }
        if (Input.GetMouseButtonUp(1))
        {
            if (Input.mousePosition.x > Screen.width / 3f)
            {
                if (Input.mousePosition.x < (Screen.width * 0.75))
                {
                    if (Input.mousePosition.y > Screen.height / 4f)
                    {
                        if (Input.mousePosition.y < (Screen.height * 0.75))
                        {
                            ButonSağ = true;
                        }
                    }
                }

            }
        }

        // A one-finger drag inside the zone also clears ButonSağ, so the spin stays off after the
        // finger lifts.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).position.x > Screen.width / 3f)
            {
                if (Input.GetTouch(0).position.x < (Screen.width * 0.75))
                {
                    if (Input.GetTouch(0).position.y >Screen.height / 4f)
                    {
                        if (Input.GetTouch(0).position.y < (Screen.height * 0.75))
                        {
                            ButonSağ = false;
                        }
                    }
                }

            }

        }

        // Only the second touch's position is tested here.
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(1).position.x > Screen.width / 3f)
            {
                if (Input.GetTouch(1).position.x < (Screen.width * 0.75))
                {
                    if (Input.GetTouch(1).position.y > Screen.height / 4f)
                    {
                        if (Input.GetTouch(1).position.y < (Screen.height * 0.75))
                        {
                            ButonSağ = true;
                        }
                    }
                }

            }

        }
        if (Input.touchCount == 1)
        {
            // The drag zone starts at a quarter of the width rather than a third, so a touch
            // between those two lines drags without clearing ButonSağ.
            if (Input.GetTouch(0).position.x > Screen.width / 4f)
            {
                if (Input.GetTouch(0).position.x < (Screen.width * 0.75))
                {
                    if (Input.GetTouch(0).position.y > Screen.height / 4f)
                    {
                        if (Input.GetTouch(0).position.y < (Screen.height * 0.75))
                        {
                            pointer_x = Input.touches[0].deltaPosition.x;


                            // A finger moving 10 pixels right in a frame yields -15 degrees of yaw
                            // that frame.
                            x = pointer_x * (-1.5f);
                            transform.Rotate(transform.rotation.x, x, transform.rotation.z);
                        }
                        else
                            if (ButonSağ)
                        {
                            transform.RotateAround(transform.position, Vector3.up, DonusHizi * Time.deltaTime);
                        }
                    }
                    else
                        if (ButonSağ)
                    {
                        transform.RotateAround(transform.position, Vector3.up, DonusHizi * Time.deltaTime);
                    }
                }
                else
                    if (ButonSağ)
                {
                    transform.RotateAround(transform.position, Vector3.up, DonusHizi * Time.deltaTime);
                }
            }
            else
                    if (ButonSağ)
            {
                transform.RotateAround(transform.position, Vector3.up, DonusHizi * Time.deltaTime);
            }


        }
        else
            if (ButonSağ)
        {
            // Auto spin also runs when zero or several fingers touch; the else branches above
            // cover a single touch outside the drag zone.
            transform.RotateAround(transform.position, Vector3.up, DonusHizi * Time.deltaTime);
        }
        
    }
}
