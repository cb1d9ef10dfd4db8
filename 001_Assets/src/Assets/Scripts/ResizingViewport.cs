/*
 * Letterboxes or pillarboxes the attached camera so the reference resolution keeps its aspect
 * ratio inside any window. Each frame it takes the smaller of the width and height scale factors
 * as ratio. It then builds a normalized viewport rect that fills one axis fully and centres the
 * other, and writes it to the camera only when it changed.
 */
using UnityEngine;

public class ResizingViewport : MonoBehaviour
{
    public static ResizingViewport instance;
    
    //fields for adjusting the viewport size/rect
    private Rect tempRect;
    public float ratio;
    private bool isTooWide = false;

    void Start()
    {
        instance = this;

        ratio = (float)Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        // A larger width factor means the window is wider than the reference, so height is the
        // tighter limit.
        if (ratio > (float)Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight)
        {
            ratio = (float)Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            this.isTooWide = true;
        }
        
    }

    void Awake()
    {
    }

    void Update()
    {
        ratio = (float)Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        if (ratio > (float)Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight)
        {
            ratio = (float)Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            this.isTooWide = true;
        }
        else
        {
            this.isTooWide = false;
        }
        
        if (isTooWide && tempRect.width != ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / (float)Screen.width)
        {
            ratio = (float)Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            // E.g. 1920x1080 against 735x550: ratio is 1080/550 ≈ 1.96, the width becomes 735 ×
            // 1.96 / 1920 ≈ 0.75, and x ≈ 0.125 centres it.
            tempRect.width = ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / (float)Screen.width;
            tempRect.height = 1;
            tempRect.x = (1 - tempRect.width) / 2;
            tempRect.y = 0;
        }
        else if(!isTooWide && tempRect.height != ResizingDefaultSizes.Instance.DefaultResolutionHeight * (ratio / (float)Screen.height)) {
            
            ratio = (float)Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
            tempRect.width = 1;
            tempRect.height = ResizingDefaultSizes.Instance.DefaultResolutionHeight * ratio / (float)Screen.height;
            tempRect.x = 0;
            tempRect.y = (1 - tempRect.height) / 2;
        }

        if (this.GetComponent<Camera>().rect != tempRect)
        {
            this.GetComponent<Camera>().rect = tempRect;
        }
    }
}
