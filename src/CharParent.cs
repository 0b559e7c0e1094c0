/*
 * Draws a string as a row of glyph sprites under this object, one child per character, reusing
 * existing children and creating more from the CharChip prefab as needed; ClrText removes them
 * all.
 */
using UnityEngine;

public class CharParent : MonoBehaviour
{

    public void SetText(string text, float tr, float tg, float tb)
    {
        int cidx = 0;
        foreach (char cc in text)
        {

            GameObject _obj = null;

            // Existing children are reused in order, and children past the text's length are left
            // untouched.
            if (cidx < transform.childCount)
            {
                _obj = transform.GetChild(cidx).gameObject;
            }
            else
            {
                GameObject _prefab = Resources.Load("Prefabs/CharChip") as GameObject;
                // New glyphs are spaced 0.08 local units apart, so the third character (cidx 2)
                // sits at x 0.16.
                Vector3 _pos = new Vector3(cidx * 0.01f * 8.0f, 0.0f, 0.0f);

                _obj = Instantiate(_prefab);
                _obj.transform.parent = this.transform;
                _obj.transform.localPosition = _pos;
                _obj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            }

            // The glyph index is the character's position in _decode; a character not in that
            // string gives -1.
            int code = _decode.IndexOf(cc);

            CharChip _cs = _obj.GetComponent<CharChip>();
            _cs.SetChar(code);

            _obj.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1.0f);

            cidx++;
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the children still count toward childCount
    /// until then.
    /// </summary>
    public void ClrText()
    {
        foreach (Transform child in gameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }

    //文字リストの作成（この後にまだ文字があると識別出来ないおそれがあるため、末尾へ追加）
    static string _decode = " !\"#$%&\'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

}
