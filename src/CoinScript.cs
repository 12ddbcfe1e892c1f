using UnityEngine;

/// <summary>
/// A coin that flies to its target, then adds its share of gold and goes.
/// </summary>
public class CoinScript : MonoBehaviour
{
	public GameObject _target;
	public double GoldNumber;
	public float Speed = 1000;

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, _target.transform.position, Speed * Time.deltaTime);
		if (transform.position == _target.transform.position)
		{
			GameStatic.Gold += GoldNumber;
			Destroy(gameObject);
		}
	}
}
