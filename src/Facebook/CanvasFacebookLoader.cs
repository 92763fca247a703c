
/*
 * Names the CanvasFacebook class for the inherited remote loading logic.
 */
namespace Facebook
{

public class CanvasFacebookLoader : RemoteFacebookLoader
{
    protected override string className { get { return "CanvasFacebook"; } }
}

}
