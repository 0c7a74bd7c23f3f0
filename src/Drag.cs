/*
 * Lets the player drag a piece. This component sits on a child object and moves the parent
 * BlockHexagon with the pointer. While dragging, it sets CreteMap._out and the block's _in flag to
 * their "out" values, and on release sets them back. UnDestroy plays the drag and drop sounds.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
    private float _posX;
    private float _posY;
    private BlockHexagon _block;
    public BlockHexagon _hexa;
    
    private void Start()
    {
        _block = transform.parent.GetComponent<BlockHexagon>();
    }
    void OnMouseDown()
    {
        UnDestroy._instance._drag();
    }
    private void OnMouseDrag()
    {
        // The 200 screen-pixel upward offset keeps the piece visible above the finger or cursor
        // instead of under it.
        Vector2 _mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y +200f);
        Vector2 oPos = Camera.main.ScreenToWorldPoint(_mousePos);
        // Making the block the last sibling draws it on top of the other UI pieces while it is
        // dragged.
        _block.transform.SetAsLastSibling();
        _block.transform.position = oPos;
        _block.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
        CreteMap._out = false;
        _block._in = "n";
    }
    void OnMouseUp()
    {
        CreteMap._out = true;
        _block._in = "y";
        UnDestroy._instance._drop();

    }

}
