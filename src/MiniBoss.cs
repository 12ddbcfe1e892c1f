/*
 * Shows two sprites for 1.5 s, then slides them out and destroys the object.
 */
using UnityEngine;
using DG.Tweening;

public class MiniBoss : MonoBehaviour{

    public GameObject Sprite_1;
    public GameObject Sprite_2;

	void Start()
	{
        // From() makes each sprite start 555 units off its placed position and slide inward over
        // 0.5 s. The exit later reverses this in 0.25 s.
        Sprite_1.transform.DOLocalMoveX(Sprite_1.transform.localPosition.x - 555, 0.5f).From().SetEase(Ease.Linear);
        Sprite_2.transform.DOLocalMoveX(Sprite_2.transform.localPosition.x + 555, 0.5f).From().SetEase(Ease.Linear);
        DOTween.Sequence().AppendInterval(1.5f).OnComplete(() => OnCompleteCallback());

	}

	void OnCompleteCallback()
	{
		Sprite_1.transform.DOLocalMoveX(Sprite_1.transform.localPosition.x + 555, 0.25f).SetEase(Ease.Linear);
        Sprite_2.transform.DOLocalMoveX(Sprite_2.transform.localPosition.x - 555, 0.25f).SetEase(Ease.Linear);
        DOTween.Sequence().AppendInterval(0.25f).OnComplete(() => ScaleCompleteCallback());
	}

    void ScaleCompleteCallback()
    {
        Destroy(gameObject);
    }
} 
