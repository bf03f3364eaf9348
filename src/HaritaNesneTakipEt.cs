/*
 * Each frame copies TakipEdilecekNesne's x and z onto this object at the fixed height yPozisyonu,
 * leaving rotation unchanged.
 */
using UnityEngine;

public class HaritaNesneTakipEt : MonoBehaviour
{

    public GameObject TakipEdilecekNesne;
    public float yPozisyonu;

    // Update is called once per frame
    void Update()
    {

        this.transform.position = new Vector3(TakipEdilecekNesne.transform.position.x, yPozisyonu, TakipEdilecekNesne.transform.position.z);
    }
}
