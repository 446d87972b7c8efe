/// <summary>
/// A sprite drawn skewed (button backgrounds); here it keeps its sprite name as any sprite.
/// </summary>
public class UISkewedSprite : UISprite {
}
