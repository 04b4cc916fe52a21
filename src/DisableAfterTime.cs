/*
 * On each enable, fades the Image in by 0.05 alpha per physics step, holds for delay seconds,
 * fades it out by 0.1 per step, then deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisableAfterTime : MonoBehaviour {

	public float delay = 0.8f;
	Image _Image;
	IEnumerator DisableNum;
	Image mImage{ get { if (_Image == null) { _Image = GetComponent<Image> (); } return _Image; } }

	void OnEnable(){
		if (DisableNum != null)
			StopCoroutine (DisableNum);

		DisableNum = DisableRoutine ();
		StartCoroutine (DisableNum);
	}

	IEnumerator DisableRoutine(){
		while (mImage.color.a < 1f) {
			mImage.color = new Color (mImage.color.r, mImage.color.g, mImage.color.b, mImage.color.a + 0.05f);
			yield return new WaitForFixedUpdate ();
		}

		yield return new WaitForSeconds(delay);

		while (mImage.color.a > 0) {
			mImage.color = new Color (mImage.color.r, mImage.color.g, mImage.color.b, mImage.color.a - 0.1f);
			yield return new WaitForFixedUpdate ();
		}

		gameObject.SetActive (false);
		// Alpha is reset to 0 after deactivation, so the next enable fades in from transparent.
		mImage.color = new Color (mImage.color.r, mImage.color.g, mImage.color.b, 0f);
	}
}
