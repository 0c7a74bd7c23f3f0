using UnityEngine;

public class Drag : MonoBehaviour
{
    private float _posX;
    private float _posY;
    private BlockHexagon _gb;
    public BlockHexagon _hexa;
    
    private void Start()
    {
        _gb = transform.parent.GetComponent<BlockHexagon>();
    }
    void OnMouseDown()
    {
        UnDestroy._instance._drag();
    }
    private void OnMouseDrag()
    {
        Vector2 _mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y +200f);
        Vector2 oPos = Camera.main.ScreenToWorldPoint(_mousePos);
        _gb.transform.SetAsLastSibling();
        _gb.transform.position = oPos;
        _gb.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
        CreteMap._out = false;
        _gb._in = "n";
    }
    void OnMouseUp()
    {
        CreteMap._out = true;
        _gb._in = "y";
        UnDestroy._instance._drop();

    }

}
