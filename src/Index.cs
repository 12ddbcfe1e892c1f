/*
 * Stores a single integer, _Index, on a GameObject.
 */
using UnityEngine;

public class Index : MonoBehaviour {

	public int _Index;
}
