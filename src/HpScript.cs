using UnityEngine;
using DG.Tweening;

/// <summary>
/// Floating damage number that drifts up 200 units and fades, then destroys itself.
/// </summary>
public class HpScript : MonoBehaviour
{
	public double fDamage;

    void Start()
    {
        // Random.Range with ints excludes the upper bound, giving an x shift of -5..4.
        transform.position = new Vector3(transform.position.x + Random.Range(-5, 5), transform.position.y, 0);
		GetComponent<tk2dTextMesh> ().text = Utility.FormatNumber (fDamage);
		GetComponent<tk2dTextMesh> ().Commit ();
        transform.DOMoveY(transform.position.y + 200, 1f).SetEase(Ease.Linear).OnComplete(() => CompleteCallback());
		// Fade starts at 0.5 s and ends at 1 s, as the move ends and destroys the object.
		GetComponent<tk2dTextMesh>().DOFade(0, 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
    }

	void CompleteCallback()
    {
        Destroy(gameObject);
    }
}
