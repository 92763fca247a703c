using Facebook;

namespace Facebook
{

public class AndroidFacebookLoader : CompiledFacebookLoader
{
    // The AndroidFacebook front-end communicates with the Facebook Android .aar file
    protected override IFacebook fb
    {
        // Reuses an existing AndroidFacebook component and adds one only when none exists.
        get { return FBComponentFactory.GetComponent<AndroidFacebook>(IfNotExist.AddNew); }
    }
}

}
