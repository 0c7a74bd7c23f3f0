/*
 * Fills this object with copies of the _behind prefab, one per entry in _tran, each parented here
 * at that local position.
 */
using UnityEngine;

public class test : MonoBehaviour
{

    GameObject[] _hexa;
    public GameObject _behind;
    public Vector3[] _tran;
    // Start is called before the first frame update
    void Start()
    {
        _hexa = new GameObject[_tran.Length];
        _createBlock();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void _createBlock()
    {
        for(int i =0; i< _hexa.Length; i++)
        {
            _hexa[i] = Instantiate(_behind, _tran[i], Quaternion.identity);
            _hexa[i].transform.SetParent(transform);
            // Resets scale and position because reparenting keeps world values and changes the
            // local ones.
            _hexa[i].GetComponent<RectTransform>().localScale = Vector3.one;
            _hexa[i].transform.localPosition = _tran[i];
        }
    }
}
