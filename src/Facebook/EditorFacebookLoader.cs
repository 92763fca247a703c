namespace Facebook
{

	
	/// <summary>
	/// Load the editor wrapper of the Facebook SDK.
	/// </summary>
	public class EditorFacebookLoader : CompiledFacebookLoader {

	    protected override IFacebook fb
        { 
            // Reuses an existing EditorFacebook component and adds one only when none exists.
            get { return FBComponentFactory.GetComponent<EditorFacebook>(IfNotExist.AddNew); } 
        }
	}
}
