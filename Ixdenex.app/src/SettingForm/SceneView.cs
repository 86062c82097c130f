using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.Manager;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.app.SettingForm
{
    /// <summary>The scene popup: the device's scenes, asked for when a topology is loaded and whenever it is shown.</summary>
    public class SceneView : UserControl
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly List<PresetInfo> _scenes = new List<PresetInfo>();
        private int _keep;

        public SceneView()
        {
            Size = new Size(200, 200);
            Controls.Add(_list);
            Controls.Add(_title);
            VisibleChanged += (s, e) =>
            {
                if (Visible) AskScenes();
            };
            // A double-click on a scene starts it on the device, whose reports then bring its values.
            _list.MouseDoubleClick += (s, e) =>
            {
                var index = _list.IndexFromPoint(e.Location);
                if (index >= 0) DevManager.RecoverTopo(DevManager.CurrentDevice.Ip, BasicConfig.ModuleInfo.TopoKey, 0, (uint)GetId(index));
            };
            DevManager.TopoAnalysised += (s, e) => AskScenes();
            DevManager.PresetNewGeted += DevManager_PresetNewGeted;
            ChangeLanguage();
        }

        /// <summary>The selected scene's place in the list (-1: none).</summary>
        public int CurrSelectIndex => _list.SelectedIndex;

        public int GetId(int index)
        {
            return _scenes[index].Id;
        }

        public void ChangeLanguage()
        {
            _title.Text = Properties.Resources.CCForm_Scene;
        }

        private void AskScenes()
        {
            if (!DevManager.ConnState) return;
            _keep = _list.SelectedIndex;
            _scenes.Clear();
            _list.Items.Clear();
            Protocal.GetPresetNewInfo(0);
        }

        /// <summary>
        /// The list comes in pages; a scene already listed (the login and the popup both ask) takes its
        /// place again. The selection is kept, else the first scene is selected.
        /// </summary>
        private void DevManager_PresetNewGeted(object sender, NetEventArgs e)
        {
            if (!(e.Obj is PresetInfo[] page)) return;
            foreach (var scene in page)
            {
                var text = scene.Id + 1 + "  " + scene.Name;
                var at = _scenes.FindIndex(listed => listed.Id == scene.Id);
                if (at >= 0)
                {
                    _scenes[at] = scene;
                    _list.Items[at] = text;
                    continue;
                }
                _scenes.Add(scene);
                _list.Items.Add(text);
            }
            _list.SelectedIndex = _keep >= 0 && _keep < _list.Items.Count ? _keep : 0;
        }
    }
}
