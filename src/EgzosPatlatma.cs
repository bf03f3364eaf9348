/*
 * Plays an exhaust backfire sound and flame particles when Patlat is called while the car's
 * Drivetrain rpm is above EnDüşükPatlatmaDevri. Start stops the particle systems, so flames show
 * only after such a call.
 */
using UnityEngine;

public class EgzosPatlatma : MonoBehaviour
{


    public GameObject ArabaNesnesi;
    public AudioSource EgzosPatlatmaEfekti;
    public ParticleSystem[] EgzosPatlatmaAteş;
    public float EnDüşükPatlatmaDevri = 5000f;

    void Start()
    {
        for (int i = 0; i < EgzosPatlatmaAteş.Length; i++)
        {
            EgzosPatlatmaAteş[i].Stop();
        }
    }

    public void Patlat()
    {
        if (ArabaNesnesi.GetComponent<Drivetrain>().rpm > EnDüşükPatlatmaDevri)
        {
            EgzosPatlatmaEfekti.Play();
            for (int i = 0; i < EgzosPatlatmaAteş.Length; i++)
            {
                EgzosPatlatmaAteş[i].Play();
            }
        }
    }
}
