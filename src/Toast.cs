/*
 * Shows strMess, which must be set before Start, and holds it for 2 seconds. Then it fades the
 * sprite and the text together to transparent over 5 linear seconds. When the fade ends it removes
 * itself from UIController.ListToast and destroys its object.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Toast : MonoBehaviour
{
    public string strMess;
    public tk2dSprite SpriteToast;
    public TextMeshPro TxtMessage;

    // Use this for initialization
    void Start()
    {
        TxtMessage.text = strMess;

        var mySequence = DOTween.Sequence();

        mySequence.Insert(0f, SpriteToast.DOFade(0, 5f).SetEase(Ease.Linear));
        mySequence.Insert(0f, TxtMessage.DOFade(0, 5f).SetEase(Ease.Linear));

        mySequence.SetDelay(2f).OnComplete(OnComplete);

    }

    void OnComplete()
    {
        UIController.ListToast.Remove(this.gameObject);
        Destroy(this.gameObject);
    }
}
