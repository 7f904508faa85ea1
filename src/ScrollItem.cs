/*
 * Empty MonoBehaviour whose Start and Update do nothing, so attaching it adds no behaviour.
 */
using UnityEngine;

public class ScrollItem : MonoBehaviour
{
    //Attributes
    
    //Methods
    #region UnityMethods
	// Use this for initialization
	void Start()
    {
        
    }
	
	// Update is called once per frame
	void Update()
    {
        
    }
    #endregion
}
