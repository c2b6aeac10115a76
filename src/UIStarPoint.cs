/*
 * Shows or hides the star and coin labels by product and release store, and lets callers update
 * the label texts.
 */
using UnityEngine;

public class UIStarPoint : MonoBehaviour
{
    [SerializeField]
    bool isShandong = false;

    [SerializeField]
    public UILabel starPoint;
    [SerializeField]
    UILabel uCoinPoint;

    void Awake()
    {
        if (ProductName.IsMeltaTo())
        {
            gameObject.SetActive(!isShandong); // 移動
        }
        else
        {
            // Active when isShandong matches the store check: isShandong true on a Gansu build
            // gives true^true=false, negated to true, so it shows.
            gameObject.SetActive(!(isShandong ^ (ReleaseStore.IsShandong() || ReleaseStore.IsGansu())));
        }
    }

    public void OnRefresh(string star, string uCoin)
    {
        if (star != null)
        {
            starPoint.text = star;
        }
        if (uCoinPoint != null)
        {
            uCoinPoint.text = uCoin;
        }
    }
}
