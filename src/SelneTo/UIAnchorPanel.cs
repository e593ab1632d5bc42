/*
 * Places a RectTransform at a fraction of the canvas every frame, in the editor as well. Start
 * converts the screen size to canvas units once, and Update multiplies it by normalizedPos. A
 * 1080-pixel-wide screen at canvas scale 0.5 with an x of 0.25 gives 540.
 */
using UnityEngine;

namespace SelneTo
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(RectTransform))]
    public class UIAnchorPanel : MonoBehaviour
    {
        public Vector2 normalizedPos;
        RectTransform rect;
        Vector2 canvasSize;

        Vector2 desiredPos;
        // Use this for initialization
        void Start()
        {
            rect = GetComponent<RectTransform>();
            // Needs a Canvas among the parents. The size is measured only here, so later screen
            // size changes are not picked up.
            RectTransform canvasRect = transform.GetComponentInParent<Canvas>().GetComponent<RectTransform>();
            canvasSize.x = Screen.width;
            canvasSize.y = Screen.height;
            canvasSize.x /= canvasRect.localScale.x;
            canvasSize.y /= canvasRect.localScale.y;

        }

        // Update is called once per frame
        void Update()
        {
            desiredPos.x = canvasSize.x * normalizedPos.x;
            desiredPos.y = canvasSize.y * normalizedPos.y;
            rect.anchoredPosition = desiredPos;
        }
    }
}
