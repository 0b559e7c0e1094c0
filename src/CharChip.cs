/*
 * Sets this object's sprite to the one named "font_" plus the given index, searching every sprite
 * loaded from Images on each call.
 */
using UnityEngine;

public class CharChip : MonoBehaviour
{
    public void SetChar(int idx)
    {
        string name = "font_" + idx;

        SpriteRenderer _spr = GetComponent<SpriteRenderer>();
        Sprite[] _allsprites = Resources.LoadAll<Sprite>("Images/");
        Sprite texture = System.Array.Find(_allsprites, sprite => sprite.name.Equals(name));
        _spr.sprite = texture;
    }

}
