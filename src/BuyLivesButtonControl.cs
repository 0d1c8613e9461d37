/*
 * On click, starts a store purchase of the hearts pack chosen by type 1, 2 or 3; other values do
 * nothing.
 */
using UnityEngine;

public class BuyLivesButtonControl : MonoBehaviour {
    public int type;

    public void OnClick() {
      if(type == 1) AndroidStoreControl.BuyItem(BravomanStore.HEARTS_10_PRODUCT_ID);
      else if(type == 2) AndroidStoreControl.BuyItem(BravomanStore.HEARTS_100_PRODUCT_ID);
      else if(type == 3) AndroidStoreControl.BuyItem(BravomanStore.HEARTS_500_PRODUCT_ID);
    }
}
