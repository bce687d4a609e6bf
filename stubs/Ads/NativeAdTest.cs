// Stand-in for the Facebook native ad placement (an ad service, not rebuilt): no native ad ever
// fills; it remembers where it was placed and whether it is hidden.
using UnityEngine;

public class NativeAdTest : MonoBehaviour
{
    public bool isFBNativeAdAvailable;
    public string placement;
    public bool hidden;

    public void Top() { placement = "Top"; hidden = false; }
    public void TopRight() { placement = "TopRight"; hidden = false; }
    public void Hide() { hidden = true; }
}
