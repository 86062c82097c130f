/*
 * Shows a top-most message dialog with an icon, a sized text area and a countdown that can close
 * it by itself. Show sizes the form from the caption and the text, picks the icon and system
 * sound, and displays the form without blocking. It then starts a background thread that counts
 * down in 200 ms steps and writes the remaining seconds to the labels through Invoke. That thread
 * reads the pause flag, which a double-click on the pause picture toggles. At the end it sets
 * autoclose and calls Close on the UI thread, and the closing handler uses that flag to decide
 * whether the countdown still has to be stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;// 2022 03.24
using System.Resources;// 2022 03.24
using System.Media;// 2022 03.24
using Ixdenex.app.Properties;// 2022 03.24


namespace Ixdenex.app.Forms
{
    public partial class InformationBox : Form
    {
        // 2022 03.24
        private Thread timeoutThread = null;
        // 2022 03.25
        private bool autoclose = false;
        // 2022 03.25
        private bool pause = false;

        public InformationBox()
        {
            InitializeComponent();
            
            // 2022 03.24
            OKButton.Text = Resources.MessageBox_OK;
        }


        // 防止窗口自动关闭时也触发按钮点击事件(即closing事件延后触发)
        private void InformationBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // autoclose is true only when the countdown itself asked for the close, so the thread
            // is left running; a close by the user or by the OK button stops a countdown that is
            // still running.
            if(timeoutThread != null && timeoutThread.IsAlive && !this.autoclose)
            {
                try
                {
                    timeoutThread.Abort();
                }
                catch
                {
                  ;
                }
            }
            Dispose();
        }


        // 关闭窗体
        private void InformationBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key is marked handled, not only Ctrl+O; the form sees keys before its controls
            // because KeyPreview is set in the designer.
            e.Handled = true;// 防止响起提示音

            if(e.KeyChar == 15)// Ctrl+O
            {
                this.OKButton.PerformClick();
            }
        }


        // 点击确定按钮
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }


        // 2022 03.25
        private void pausePb_DoubleClick(object sender, System.EventArgs e)
        {
            // Only the flag changes here; the countdown thread checks it once per 200 ms tick, so
            // one more tick may still be counted after pausing.
            this.pause = !this.pause;

            if(this.pause == true)
            {
                this.PausePb.Image = Properties.Resources.StartIcon;
                // The old tip is cleared first, so the picture shows only the tip that matches its
                // current state.
                this.PauseTip.RemoveAll();
                this.PauseTip.SetToolTip(this.PausePb, "双击开始倒计时");
            }
            else
            {
                this.PausePb.Image = Properties.Resources.PauseIcon;
                this.PauseTip.RemoveAll();
                this.PauseTip.SetToolTip(this.PausePb, "双击暂停倒计时");
            }
        }


        #region 显示信息窗口
        public void Show
            (
                IWin32Window owner,
                string text = "",
                string caption = "",
                InformationBoxIcon icon = InformationBoxIcon.Information,
                int secondsTimeout = 10// 2022 03.24
            )
        {
            if (text == null)// 防止参数传递过来的Text为null
            {
                text = "";
            }

            if (caption == null)// 防止参数传递过来的caption为null
            {
                caption = "";
            }

            // 修复Bug:2021 08.09
            if (secondsTimeout < 2)
            {
                // The timeout is clamped to 2..99 seconds, so 0 becomes 2 and 150 becomes 99.
                secondsTimeout = 2;
            }

            if (secondsTimeout > 99)
            {
                secondsTimeout = 99;
            }


            // 2021 11.29 统一代码, 用起来方便, 不用了才想起来修改, 找不到了~~~
            int currentWidth = 206;
            // testLab is hidden and AutoSize, so after its text is set, Width is the rendered
            // caption width. For example, a 300 px caption gives 350, which beats the 206 minimum.
            testLab.Text = caption;// 测量一下标题字符串的宽度
            currentWidth = (testLab.Width + 50 > currentWidth) ? (testLab.Width + 50) : currentWidth;
            
            testLab.Text = "";

            // The 498 cap applies only to the caption-based width. The text width checked next can
            // still raise the form width, up to 118 + 390 = 508, because the designer limits
            // InformationTxt to 390 px.
            currentWidth = currentWidth < 498 ? currentWidth : 498;

            // 2021 11.29
            this.Text = caption;


            // 设置信息
            InformationTxt.Text = text;

            currentWidth = (118 + InformationTxt.Width) > currentWidth ? (118 + InformationTxt.Width) : currentWidth;

            int currentHeight = 181 + 7;


            // 2022 03.24 动态调整对话框的高度
            if ((InformationTxt.Height / 17) > 2)
            {
                // Two 17 px lines fit in the base height of 188, and each further line adds 17. A
                // text 85 px tall has 5 lines and gives 188 + 3 * 17 = 239.
                currentHeight = currentHeight + (17 * ((InformationTxt.Height/ 17) - 2));
            }


            // 设置表单大小
            this.Size = new Size(currentWidth, currentHeight);


            // 2022 03.24
            TimeLab2.Text = secondsTimeout.ToString();


            // 2022 03.24
            // 设置快捷键提示
            OKTip.SetToolTip(OKButton, OKButton.Text + "  快捷键: Ctrl+O");
            PauseTip.SetToolTip(PausePb, "双击暂停倒计时");


            // 设置图标
            if (icon == InformationBoxIcon.Error)// 错误图标
            {
                // A value that matches none of these four branches leaves IconPb empty and plays
                // no sound.
                IconPb.Image = Properties.Resources.ErrorIcon;
                SystemSounds.Hand.Play();// 2022 02.25 播放系统错误提示音
            }
            else if (icon == InformationBoxIcon.Information)// 信息图标
            {
                IconPb.Image = Properties.Resources.InformationIcon;
                SystemSounds.Asterisk.Play();// 2022 02.25 播放系统信息提示音
            }
            else if (icon == InformationBoxIcon.Question)// 问题图标
            {
                IconPb.Image = Properties.Resources.QuestionIcon;
                SystemSounds.Beep.Play();// 2022 02.25 播放系统问题提示音
            }
            else if (icon == InformationBoxIcon.Warning)// 警告图标
            {
                IconPb.Image = Properties.Resources.WarningIcon;
                SystemSounds.Exclamation.Play();// 2022 02.25 播放系统警告提示音
            }


            TopMost = true;// 这里必须设置总在最前显示,使用窗体的Owner不靠谱

            // The form is modeless, so Show returns right after starting the countdown thread
            // below.
            base.Show(owner);


            // 2022 03.24
            this.timeoutThread = new Thread(new ParameterizedThreadStart(autoCloseThread));
            // Marked as background, so a running countdown does not keep the process alive on
            // exit.
            this.timeoutThread.IsBackground = true;
            // The timeout is passed boxed as the thread argument and unboxed in autoCloseThread.
            this.timeoutThread.Start(secondsTimeout);
        }
        #endregion


        // 2022 03.24
        private void autoCloseThread(object timeObj)
        {
            try
            {
                int time = 50;

                try
                {
                    // 因为每200ms暂停一下, 但是为了数秒的时候, 数的很快, 所以要控制一下就是time*5, 每秒更新一次
                    time = ((int)timeObj) * 5;
                }
                catch
                {
                    time = 50;// 如果计算time有问题就弄成默认超时10秒后自动消失,每秒更新一次
                }

                while(time > 0)
                {
                    // pause这里还得用线程之间沟通的方法退出while循环, 因为没有用委托执行任何this操作, 所以直接用独立线程操作主页面的控件事件会闪线程错误
                    // 所以这里休眠时刻判断一下, 再决定事情, 200ms后才会赋值pause
                    if (!this.pause)
                    {
                        Thread.Sleep(200);// 每次暂停200毫秒

                        // time counts 200 ms ticks, five per second, and the label changes only on
                        // multiples of five. For 10 seconds, time starts at 50, and the label
                        // shows 9 when time reaches 45.
                        time--;

                        // 每次更新一秒，TimeLab2.Text的值
                        if (time % 5 == 0)
                        {
                            // Controls belong to the UI thread, so the label is written through
                            // Invoke, which waits until the update has run.
                            TimeLab2.Invoke(new EventHandler(delegate { TimeLab2.Text = (time / 5).ToString(); }));
                        }
                    }
                    else
                    {
                        // While paused, the loop keeps sleeping without decrementing, so the label
                        // keeps its value.
                        Thread.Sleep(200);
                    }
                }

                // The countdown labels are hidden, and TimeLab4, placed where TimeLab3 sits, shows
                // the closing notice for the next 500 ms.
                TimeLab3.Invoke(new EventHandler(
                    delegate 
                    { 
                        TimeLab1.Visible = false;
                        TimeLab2.Visible = false;
                        TimeLab3.Visible = false;
                        TimeLab4.Visible = true;
                    }));

                Thread.Sleep(500);

                this.Invoke(new EventHandler(delegate
                {
                    // This is set before Close so that the FormClosing handler does not abort this
                    // thread, which is still waiting inside this Invoke.
                    this.autoclose = true;
                    Close();
                }));
            }
            catch
            {
                ;// 线程已经被主线程结束, 所以关掉对话框还是会触发这里
            }
        }
    }
}
