using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;
using TMPro;

/// <summary>
/// Full-screen title animation; when it ends it loads the named scene, if any, and goes.
/// </summary>
public class Transition : MonoBehaviour
{
	public TextMeshPro TxtTitle;
	public SkeletonAnimation skeletonAnimation;

	private string sceneName;

	public void Init(string title, string scene)
	{
		TxtTitle.text = title;
		sceneName = scene;
		skeletonAnimation.state.SetAnimation(0, "play01", false);
		skeletonAnimation.state.Complete += OnAnimationComplete;
	}

	void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int count)
	{
		if (!string.IsNullOrEmpty(sceneName))
			SceneManager.LoadScene(sceneName);
		Destroy(gameObject);
	}
}
