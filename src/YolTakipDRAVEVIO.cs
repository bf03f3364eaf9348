using UnityEngine;

/// <summary>
/// Moves the object toward each child of DonusNoktalari in turn, then starts again at the first.
/// </summary>
public class YolTakipDRAVEVIO : MonoBehaviour {
    public Transform DonusNoktalari;
    public Transform[] waypoint;

    //Sonraki noktaya giderken iki vektör arasındaki uzaklık önemlidir. Sonraki noktaya ne kadar yaklaştığımızı söyler
    private float mesafe;
    //Sonraki noktaya ulaşmak için sayacı kullanacağız
    private int sayac = 0;

    void Start()
    {
        // The waypoint array must have at least as many slots as DonusNoktalari has children.
        int i = 0;
        foreach(Transform donus in DonusNoktalari) {
            waypoint[i] = donus;
            i++;
        }
        Debug.Log(waypoint.Length);
    }

    void Update()
    {
        //Vector3.Distance ile geçerli hedef position ve geçerli konuma sahip vector arasındaki mesafeyi ölçüyoruz.
        mesafe = Vector3.Distance(transform.position, waypoint[sayac].position);
        Quaternion Dirn;
        //Bu kod, nesnemizin artık geçerli hedefin pozisyonunu takip etmesini sağlıyor. 
        Dirn = Quaternion.LookRotation(waypoint[sayac].position - transform.position);
        //Slerp nesnenin hedefe ulaşırken dönüş ivmesini hesaplar.
        transform.rotation = Quaternion.Slerp(transform.rotation, Dirn, Time.deltaTime * 2);
        //Son olarak nesnenin ilerlemesi için gerekli kodu belirtmeliyiz.
        transform.Translate(Vector3.forward * Time.deltaTime * 10);
        //Bu kod ile son olarak sonraki hedef pointi 1 olduğunda mevcut hedef pointe ulaşmış olduğumuzu var sayıp kod bloğunu sonlandırıyoruz. 
        //Biz de artık 1 den sonraki hedef pointe gitmek için sayacı 1 arttırıyoruz.
        if (mesafe <= 1)
        {
            sayac++;
        }
        //Bu hedefin dizi uzunluğu aşıldığında sayacımızı 0 yaparak başa dönmesini sağlıyoruz.
        if (sayac >= waypoint.Length)
        {
            sayac = 0;
        }
    }
}
