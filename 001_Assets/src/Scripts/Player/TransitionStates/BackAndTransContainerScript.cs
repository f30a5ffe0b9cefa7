using UnityEngine;

[System.Serializable]
public class BackAndTransContainerScript : MonoBehaviour{
	
	// store the groupcontrollerscript, find sprite names dropdown for backdrop.
	public GameObject m_go_GroupController;
	public GameObject m_go_Backdrop;
	
	virtual public void TransitionTweenComplete() {
		
		// render down transcontainerscript and retrieve groupcontroller
		GroupControllerScript theController = (GroupControllerScript) m_go_GroupController.GetComponent( "GroupControllerScript" );
		
		// start the post-transition group animation
		theController.StartGroupActiveSequence();
		
		m_go_Backdrop.transform.parent = gameObject.transform.parent;
		
		// destroy the nicings
		Destroy( gameObject );
	}
	
	virtual public void TransitionReset() {
	}
}
