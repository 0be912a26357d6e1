/*
 * Enumerations naming the add-in's commands, display styles and the places a command button can
 * go.
 */
namespace SsrsAddIn
{
    public enum AppCommandName
    {
        DeployReport
    }

    public enum DisplayStyle
    {
        TextOnly,
        ImageOnly,
        ImageAndText,
    }

    public enum ToolStripItemType
    {
        MenuBarItem,
        ToolbarButton,
        ContextMenuItem
    }
}
