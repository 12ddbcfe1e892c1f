/*
 * Places this object on one of nine anchor points of a target tk2d sprite's untrimmed bounds,
 * once, from Start. UpdatePosition reads the bounds and builds half-size offsets around zero. It
 * picks one offset by AnchorMode and adds it to the sprite's position and the bounds center.
 * Because it runs only from Start, later moves of the target or changes to its sprite are not
 * followed.
 */
using UnityEngine;

public class DoreamonAnchor : MonoBehaviour {


    public DoreamonAnchorPoint AnchorMode;
    public GameObject m_Target;
    tk2dSprite m_Sprite;

    Bounds bounds;
    // Use this for initialization
    void Start () {
        UpdatePosition();

    }
    void UpdatePosition()
    {
        // m_Target must carry a tk2dSprite; otherwise GetComponent returns null and the bounds
        // call throws.
        m_Sprite = m_Target.GetComponent<tk2dSprite>();
        bounds = m_Sprite.GetUntrimmedBounds();

        float min_x;
        float max_x;
        float center;

        float min_y;
        float max_y;
        float middle;

        Vector3 offsetPos = Vector3.zero;

        // Horizontal extents are half the width around zero too, as bounds.center is added below.
        // Width 6 gives -3 and 3, so center is always 0.
        min_x = -bounds.size.x * 0.5f;
        max_x = bounds.size.x * 0.5f;
        center = (min_x + max_x) * 0.5f;

        // Height works the same way, so middle is always 0 and Left, Right and Center share the
        // vertical middle of the bounds.
        min_y = -bounds.size.y * 0.5f;
        max_y = bounds.size.y * 0.5f;
        middle = (min_y + max_y) * 0.5f;
        // The offsets are added without the sprite transform's scale or rotation, and an
        // AnchorMode with no case leaves the position unchanged. For size (4, 2), center (1, 0)
        // and the sprite at (10, 5), Bottom_Right adds (2, -1) and gives (13, 4).
        switch (AnchorMode)
        {
            #region cases
            case DoreamonAnchorPoint.Top_Left:
                     offsetPos = new Vector3(min_x, max_y, 0);
                    // Sprite position plus bounds center plus offset. Sprite at 0 with x bounds
                    // -2..4 and height 6 centred on 0 gives (-2, 3).
                    transform.position = m_Sprite.transform.position 
                                        + bounds.center 
                                        + offsetPos;
                break;
            // center is 0, so Top_Center and Bottom_Center sit on the horizontal middle; with the
            // numbers above, Top_Center gives (11, 6).
            case DoreamonAnchorPoint.Top_Center:
                     offsetPos = new Vector3(center, max_y, 0);
                    transform.position = m_Sprite.transform.position
                                        + bounds.center
                                        + offsetPos;
                break;
            case DoreamonAnchorPoint.Top_Right:
                     offsetPos = new Vector3(max_x, max_y, 0);
                    transform.position = m_Sprite.transform.position
                                        + bounds.center
                                        + offsetPos;
                break;
            // Left and Right keep y at 0, the vertical middle, so with the numbers above Left
            // gives (9, 5).
            case DoreamonAnchorPoint.Left:
                    offsetPos = new Vector3(min_x, 0, 0);
                    transform.position = m_Sprite.transform.position + bounds.center + offsetPos;
                break;
            case DoreamonAnchorPoint.Center:
                    // Both parts of this offset are 0, so Center is the sprite position plus
                    // bounds.center, here (11, 5).
                    offsetPos = new Vector3(0, middle, 0);
                    transform.position = m_Sprite.transform.position + bounds.center + offsetPos;
                break;
            case DoreamonAnchorPoint.Right:
                    offsetPos = new Vector3(max_x, 0, 0);
                    transform.position = m_Sprite.transform.position + bounds.center + offsetPos;
                break;
            case DoreamonAnchorPoint.Bottom_Left:
                    offsetPos = new Vector3(min_x, min_y, 0);
                    transform.position = m_Sprite.transform.position
                                        + bounds.center
                                        + offsetPos;
                break;
            case DoreamonAnchorPoint.Bottom_Center:
                    offsetPos = new Vector3(center, min_y, 0);
                    transform.position = m_Sprite.transform.position
                                        + bounds.center
                                        + offsetPos;
                break;
            case DoreamonAnchorPoint.Bottom_Right:
                     offsetPos = new Vector3(max_x, min_y, 0);
                    transform.position = m_Sprite.transform.position
                                        + bounds.center
                                        + offsetPos;
                break;
            #endregion

        }
    }
}
