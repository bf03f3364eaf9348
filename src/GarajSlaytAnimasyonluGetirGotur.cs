/*
 * Each frame slides this RectTransform down at 300 units per second while Aktif is set and up
 * while it is clear, stopping once it passes the matching bound.
 */
using UnityEngine;

public class GarajSlaytAnimasyonluGetirGotur : MonoBehaviour
{
    public RectTransform Kanvas;
    RectTransform KontrolEdilecekMenu;
    public bool Aktif=false;
    // Use this for initialization
    void Start()
    {
        KontrolEdilecekMenu = gameObject.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Aktif)
        {
            Vector3 pozisyon = KontrolEdilecekMenu.transform.localPosition;
            // Shown bound is half the canvas height minus the menu height over 1.92: a 1080 canvas
            // and 400 menu give 540 − 208.3 = 331.7, and the hidden bound 748.3.
            if (pozisyon.y > Kanvas.rect.height / 2 - KontrolEdilecekMenu.rect.height/1.92f)
            {
                KontrolEdilecekMenu.transform.localPosition = new Vector3(pozisyon.x, pozisyon.y- Time.deltaTime*300, pozisyon.z);
            }
        }
        if (!Aktif)
        {
            Vector3 pozisyon = KontrolEdilecekMenu.transform.localPosition;
            if (pozisyon.y < Kanvas.rect.height / 2 + KontrolEdilecekMenu.rect.height / 1.92f)
            {
                KontrolEdilecekMenu.transform.localPosition = new Vector3(pozisyon.x, pozisyon.y + Time.deltaTime * 300, pozisyon.z);
            }
        }
    }
}
