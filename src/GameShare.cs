/*
 * Captures a screenshot of a staged share layout, hands it to the platform share sheet and rewards
 * 100 coins. The two public entry points hide the share button and start a coroutine. Each
 * coroutine first makes sure write-storage permission is granted, polling the shared Continue flag
 * that HandleActionPermissionsRequestCompleted sets once the request is answered. With permission,
 * it hides the gameplay UI, waits for the end of the frame, reads the screen into a texture,
 * shares it and restores the UI. Without permission, it goes straight to restoring the UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SA.Unity.Plugins;
using SA.Common.Pattern;
using System;
using Google2u;
public class GameShare : MonoBehaviour {

    /// <summary>
    /// Set from the current permission state at the start of each share and raised by the request
    /// callback; read after the wait to decide whether to capture.
    /// </summary>
    bool hasWritePermission;
    /// <summary>
    /// Handshake flag: cleared before a permission request, set by the callback, and polled each
    /// frame by the waiting coroutine.
    /// </summary>
    bool Continue;
    public GameObject GameUI;
    public GameObject PurpleBG;
    public GameObject ShareBG;
    public GameObject ShareButton;
    /// <summary>
    /// Assigned in Awake, so the last GameShare to wake is the one reached through this field.
    /// </summary>
    static public GameShare instance;
    /// <summary>
    /// One of these two localisation rows is picked at random when the shared item was an
    /// ingredient.
    /// </summary>
    Google2u.Game.rowIds[] IngredientsShares = new Google2u.Game.rowIds[]
    {
        Google2u.Game.rowIds.str_share_ingredient,
        Google2u.Game.rowIds.str_share_ingredient2
    };
    Google2u.Game.rowIds[] CreationShares = new Google2u.Game.rowIds[]
    {
        Google2u.Game.rowIds.str_share_creation,
        Google2u.Game.rowIds.str_share_creation2
	};
    /// <summary>
    /// Hidden during the ingredient capture so they do not appear in the screenshot, then
    /// re-enabled afterwards.
    /// </summary>
    public GameObject [] DisableObjects;
    public GameObject [] DisableAlchemistObjects;
    /// <summary>
    /// Moved down 40 local units while the alchemist screenshot is taken and moved back up by the
    /// same amount afterwards.
    /// </summary>
    public RectTransform[] PushAlchemistShare;
    void Awake()
    {
        instance = this;
    }
    public void IngredientShare()
    {
        ShareButton.SetActive(false);
        StartCoroutine(GenericPostSocialImage());
    }
    public void AlchemistShare()
    {
        ShareButton.SetActive(false);
        StartCoroutine(GenericAlchemistSocialImage());
    }
	/// <summary>
	/// The reward parameter is not read; the coin reward is granted whenever a capture happens.
	/// </summary>
	IEnumerator GenericPostSocialImage (bool reward = true) {
            hasWritePermission = PermissionsManager.IsPermissionGranted(AN_Permission.WRITE_EXTERNAL_STORAGE);
            if(!hasWritePermission)
            {
                Continue = false;
                // Subscribing before the request ensures the handler is attached when the result
                // arrives; the handler unsubscribes itself.
                PermissionsManager.ActionPermissionsRequestCompleted += HandleActionPermissionsRequestCompleted;
                Singleton<PermissionsManager>.Instance.RequestPermissions(new AN_Permission[] 
	            {
                    AN_Permission.WRITE_EXTERNAL_STORAGE,
                    AN_Permission.READ_EXTERNAL_STORAGE
	            });
                // Yields one frame at a time until the callback sets Continue.
                while(!Continue)
                {
                    yield return null;
                }
            }
        yield return null;
        // Remembered so the purple background is turned off at the end only if it was off before
        // sharing.
        bool wasBGEnabled = PurpleBG.activeInHierarchy;
        if(hasWritePermission)
        {
            GameUI.SetActive(false);
            PurpleBG.SetActive(true);
            ShareBG.SetActive(true);
            for (int i = 0 ; i< DisableObjects.Length; i++)
            {
                DisableObjects[i].SetActive(false);
            }
            // Sized to the full screen in RGB24, matching the ReadPixels rectangle below.
            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            // ReadPixels copies the current render target, so waiting for the end of the frame
            // lets the objects hidden and shown above be rendered first.
            yield return new WaitForEndOfFrame();

            // Read screen contents into the texture
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            // Random.Range with ints excludes the upper bound, so with two rows the index is 0 or
            // 1.
            string ShareMessage = LanguageWizard.GetGameText(BFDActivator.wasIngredient? IngredientsShares[UnityEngine.Random.Range(0, IngredientsShares.Length)] : CreationShares[UnityEngine.Random.Range(0, CreationShares.Length)]);
            Debug.Log("ShareIntent");
            UM_ShareUtility.ShareMedia("Alchademy!", ShareMessage, tex);
            // Each capture allocates a fresh screen-sized texture and destroys it right after
            // ShareMedia returns.
            Destroy(tex);
            Inventory.AddCoins(100);
        }
        
        // Runs whether or not permission was granted, so the UI is restored after a refused
        // request too.
        GameUI.SetActive(true);
        ShareBG.SetActive(false);
        for (int i = 0; i < DisableObjects.Length; i++)
        {
            DisableObjects[i].SetActive(true);
        }
        if (!wasBGEnabled)
        {
            PurpleBG.SetActive(false);
        }
	}
    /// <summary>
    /// Uses the same permission handshake as the ingredient share but requests only write access,
    /// and shifts elements instead of swapping backgrounds.
    /// </summary>
    IEnumerator GenericAlchemistSocialImage(bool reward = true)
    {
        hasWritePermission = PermissionsManager.IsPermissionGranted(AN_Permission.WRITE_EXTERNAL_STORAGE);
        if (!hasWritePermission)
        {
            Continue = false;
            PermissionsManager.ActionPermissionsRequestCompleted += HandleActionPermissionsRequestCompleted;
            Singleton<PermissionsManager>.Instance.RequestPermissions(new AN_Permission[] 
	            {
                    AN_Permission.WRITE_EXTERNAL_STORAGE
	            });
            while (!Continue)
            {
                yield return null;
            }
        }
        yield return null;
        if (hasWritePermission)
        {
            for (int i = 0; i < DisableAlchemistObjects.Length; i++)
            {
                DisableAlchemistObjects[i].SetActive(false);
            }
            for (int i = 0; i < PushAlchemistShare.Length; i++)
            {
                // Only y changes; x and z are copied from the current local position.
                PushAlchemistShare[i].transform.localPosition = new Vector3(PushAlchemistShare[i].transform.localPosition.x, PushAlchemistShare[i].transform.localPosition.y-40, PushAlchemistShare[i].transform.localPosition.z);
            }
            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            yield return new WaitForEndOfFrame();

            // Read screen contents into the texture
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            string ShareMessage = LanguageWizard.GetGameText(Google2u.Game.rowIds.str_share_alchemist);
            UM_ShareUtility.ShareMedia("Alchademy!", ShareMessage, tex);
            Destroy(tex);
            Inventory.AddCoins(100);
            // Reverses the -40 shift above so the layout returns to where it was.
            for (int i = 0; i < PushAlchemistShare.Length; i++)
            {
                PushAlchemistShare[i].transform.localPosition = new Vector3(PushAlchemistShare[i].transform.localPosition.x, PushAlchemistShare[i].transform.localPosition.y + 40, PushAlchemistShare[i].transform.localPosition.z);
            }
        }

        GameUI.SetActive(true);
        for (int i = 0; i < DisableAlchemistObjects.Length; i++)
        {
            DisableAlchemistObjects[i].SetActive(true);
        }
    }
	/// <summary>
	/// Treats the request as successful if any requested permission came back granted, and always
	/// sets Continue so the waiting coroutine resumes.
	/// </summary>
	private void HandleActionPermissionsRequestCompleted (AN_GrantPermissionsResult res) {
        Debug.Log("HandleActionPermissionsRequestCompleted");
        PermissionsManager.ActionPermissionsRequestCompleted -= HandleActionPermissionsRequestCompleted;
		foreach(KeyValuePair<AN_Permission, AN_PermissionState> entry in res.RequestedPermissionsState) {
            if(entry.Value == AN_PermissionState.PERMISSION_GRANTED)
            {
                hasWritePermission = true;
            }
        }
        Continue = true;
	}
}
