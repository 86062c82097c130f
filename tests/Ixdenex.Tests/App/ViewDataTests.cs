/*
 * Logs in through the shared DeviceLink, fetches the AGC view data for input channel 1 and checks
 * that it wraps the very AGC object held in the vertex's parameter dictionary. A ratio change made
 * through the view data must survive a fresh login, and ResetViewData on a BaseView holding the
 * data must restore the backup ratio.
 */
using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.Tests.Bas;
using Xunit;

namespace Ixdenex.Tests.App
{
    [Collection("App")]
    public class ViewDataTests
    {
        [Fact]
        public void ViewDataHoldsTheDevicesOwnValuesAndResetRestoresTheBackup()
        {
            var link = DeviceLink.Shared;
            link.Login();
            var data = (AgcViewData)ViewDataService.GetViewData(typeof(AgcViewData), 1, EViewType.Input, 0);
            var param = (AGC)DevManager.CurrentVertex.DspParamDic.Values.First(l => l[0] is AGC)[1];
            Assert.Same(param, data.AgcParam);
            Assert.Equal(1, data.ChanNumber);

            // A change through the view data reaches the device: the next login reads it back.
            var backUp = (AGC)DevManager.CurrentVertex.BackUpIndexToParamDic[param.CompileIndex];
            // Adding 100 to the backup ratio makes the value differ from the backup, so the reset
            // below has a change to undo.
            link.Ui(() => data.AgcParam.Ratio.Value = backUp.Ratio.Value + 100);
            link.Login();
            Assert.Equal(backUp.Ratio.Value + 100, param.Ratio.Value);

            link.Ui(() => new BaseView { ViewData = data }.ResetViewData(EViewType.Input));
            Assert.Equal(backUp.Ratio.Value, param.Ratio.Value);
        }
    }
}
