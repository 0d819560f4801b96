using Daughters;

/// <summary>
/// The ctrl of the Opening scene.
/// </summary>
public class OpeningCtrl : SceneCtrl
{
}
