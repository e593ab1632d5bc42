// Stands in for the rate-us window.
using UnityEngine;

namespace AppAdvisory.VSRATE
{
    public static class RateUsManager
    {
        public static void ShowRateUsWindows()
        {
            Debug.Log("Rate us window shown");
        }
    }
}
