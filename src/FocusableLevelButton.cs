/// <summary>
/// A level select button's focus; LevelSelectWorld focuses the selected level's one.
/// </summary>
public class FocusableLevelButton : Focusable {
}
