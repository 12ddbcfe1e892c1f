/*
 * Shows the Palladium amount, refreshed every frame, and closes the panel through OnClickClose or
 * when a click's camera ray hits no 3D collider or one on the Mask layer.
 */
using TMPro;
using UnityEngine;

public class Tab2Controller : MonoBehaviour
{
    public TextMeshPro UI_Txt_Palladium;

    public void OnClickClose()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
    }

    #region private functions
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && gameObject.activeSelf)
        {
            Ray click = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            RaycastHit hit;
            if (!Physics.Raycast(click, out hit) || hit.collider.gameObject.layer == LayerMask.NameToLayer("Mask"))
            {
                gameObject.SetActive(false);
            }
        }
        UI_Txt_Palladium.text = Utility.FormatNumber(GameStatic.Palladium);
    }
    #endregion
}
