/*
 * Declares nothing of its own, so it behaves exactly as PanelBase.
 */
using Shared.WindowSystem;

namespace HUB.Scripts.Panels
{
    public class UpperPanel : PanelBase
    {

    }
}
