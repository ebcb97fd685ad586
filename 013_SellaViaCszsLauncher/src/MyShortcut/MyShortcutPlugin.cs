/*
 * Registers a table plugin whose display control, a MyShortcutContentControl, is created on the
 * first LoadDisplayControl call and reused afterwards.
 */
using SellaVia.CommonPluginCore.Core;

namespace SellaVia.Cszs.Launcher.MyShortcut
{
    [PluginInfo("我的应用", PluginType.Table,
             "1.0", "dev", true, 2, true)]
    public class MyShortcutPlugin : TablePlugin
    {
        public MyShortcutPlugin()
            : base()
        {

        }

        public override IPluginTable LoadDisplayControl()
        {
            if (DisplayControl == null)
            {
                DisplayControl = new MyShortcutContentControl();
            }

            return DisplayControl;
        }
    }
}
