/*
 * On pointer press, sets Aktif on AcilacakMenu's GarajSlaytAnimasyonluGetirGotur and clears it on
 * every menu in KapatılacakMenuler, so that script slides one menu in and the rest out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GarajParcaMenuAc : MonoBehaviour, IPointerDownHandler
{
    public GameObject AcilacakMenu;
    public GameObject[] KapatılacakMenuler;
    public void OnPointerDown(PointerEventData data)
    {
        AcilacakMenu.GetComponent<GarajSlaytAnimasyonluGetirGotur>().Aktif = true;
        for(int a=0;a<KapatılacakMenuler.Length; a++)
        {
            KapatılacakMenuler[a].GetComponent<GarajSlaytAnimasyonluGetirGotur>().Aktif = false;
        }
    }
    
}
