/*
 * Swaps a set of sprite renderers to the parts of a chosen skin, stores the choice in PlayerPrefs
 * under ManagerName and restores it on Awake. Each skin ID indexes chunks, and each target index
 * selects the matching SpriteData inside that chunk.
 */
using UnityEngine;
[System.Serializable]
class SpriteTarget
{
    public SpriteRenderer renderer;
    public string pathFolder = "/";
    public string firstName = string.Empty;
    public string secondName = string.Empty;
}
[System.Serializable]
public class SpriteData
{
    Sprite _sprite;
    public Vector3 fixedPosition;
    /// <summary>
    /// Builds the Resources path as folder + firstName + index + secondName, so "Skins/", "hat_", 2
    /// and "" load "Skins/hat_2"; the first loaded sprite is cached and returned on later calls.
    /// </summary>
    public Sprite GetSprite(int index, string folder, string firstName, string secondName)
    {
        Debug.Log(folder + firstName + index + secondName);
        if(_sprite == null)
        {
            _sprite = Resources.Load<Sprite>(folder + firstName + index + secondName);
        }
        return _sprite;
    }
}
[System.Serializable]
public class SpriteChunks
{
    public SpriteData[] spriteChunks;
}
public class GenericSkinManager : MonoBehaviour {
    [SerializeField] SpriteTarget[] targets;
    [SerializeField] SpriteChunks[] chunks;

    public int currentID;

    public string ManagerName = "default";
    public void Awake()
    {
        // A missing key reads as 0, so the first launch shows skin 0.
        SetSkin(PlayerPrefs.GetInt(ManagerName));
    }
    public Sprite GetCurrentSelected()
    {
        return targets[0].renderer.sprite;
    }
    public void SetSkin(int ID)
    {
        for (int i = 0; i < targets.Length;i++)
        {
            // chunks[ID] needs at least as many SpriteData entries as there are targets.
            targets[i].renderer.sprite = chunks[ID].spriteChunks[i].GetSprite(ID, targets[i].pathFolder, targets[i].firstName, targets[i].secondName);
            // A zero fixedPosition means the renderer keeps its current position.
            if (chunks[ID].spriteChunks[i].fixedPosition != Vector3.zero)
            {
                targets[i].renderer.transform.localPosition = chunks[ID].spriteChunks[i].fixedPosition;
            }
            currentID = ID;
            PlayerPrefs.SetInt(ManagerName, ID);
        }
	}
}
