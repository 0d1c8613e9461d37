/*
 * Back button on the buy-lives screen: reshows the KO modal, hides the buy-lives modal and calls
 * ShowBossHealth(true).
 */
using UnityEngine;

public class BuyLivesKOBackControl : MonoBehaviour {
    public GameObject KOScreenModal;
    public GameObject buyLivesScreenModal;

    public void OnClick() {
        KOScreenModal.SetActive(true);
        buyLivesScreenModal.SetActive(false);
        KOScreenControl.ShowBossHealth(true);
    }
}
