using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Xunit;

namespace Ixdenex.Tests.App
{
    [Collection("App")]
    public class ViewDataTests
    {
        [Fact]
        public void ViewDataHoldsTheDevicesOwnValuesAndResetRestoresTheBackup()
        {
            var form = new Form();
            DevManager.Instance.Start(form);
            try
            {
                DevManager.CurrentVertex.LoadDefaultTopo();
                var data = (AgcViewData)ViewDataService.GetViewData(typeof(AgcViewData), 1, EViewType.Input, 0);
                var param = (AGC)DevManager.CurrentVertex.DspParamDic.Values.First(l => l[0] is AGC && !l[0].Name.StartsWith("Out"))[1];
                Assert.Same(param, data.AgcParam);
                Assert.Equal(1, data.ChanNumber);
                Assert.True(DevManager.CurrentVertex.NotifyValueDic.ContainsKey(data.AgcParam.Ratio));

                var backUp = (AGC)DevManager.CurrentVertex.BackUpIndexToParamDic[param.CompileIndex];
                data.AgcParam.Ratio.Value = backUp.Ratio.Value + 100;
                data.AgcParam.Bypass.Value = !backUp.Bypass.Value;
                new BaseView { ViewData = data }.ResetViewData(EViewType.Input);
                Assert.Equal((backUp.Ratio.Value, backUp.Bypass.Value), (param.Ratio.Value, param.Bypass.Value));
            }
            finally
            {
                DevManager.Instance.Stop();
            }
        }
    }
}
