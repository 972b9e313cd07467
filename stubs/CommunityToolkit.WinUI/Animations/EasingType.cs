// Stand-in for CommunityToolkit.WinUI.Animations (Windows Community Toolkit), which no registry here
// serves. SSOMainPage, SSOSettingsPage and HintTooltip import the namespace but call none of its members;
// this enum of the toolkit's keeps the namespace present.
namespace CommunityToolkit.WinUI.Animations;

public enum EasingType
{
}
