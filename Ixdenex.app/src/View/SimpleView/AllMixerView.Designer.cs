#region Using directives

using System;
using System.Windows.Forms;
using Ixdenex.gui.UserControls;

#endregion

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// 所有混音界面
    /// </summary>
    public partial class AllMixerView : BaseView
    {
        #region Private
        /// <summary>
        /// 是否取消禁用按钮的鼠标悬浮效果
        /// </summary>
        private bool _isLeaveUnEableBtn;
        /// <summary>
        /// 左侧输入的通道数
        /// </summary>
        private uint _inNum;
        /// <summary>
        /// 右侧输出的通道数
        /// </summary>
        private uint _outNum;
        /// <summary>
        /// AFC输入是否存在
        /// </summary>
        private bool _afc;
        /// <summary>
        /// AEC输入是否存在
        /// </summary>
        private bool _aec;
        /// <summary>
        /// Am输入是否存在
        /// </summary>
        private bool _amx;
        /// <summary>
        /// Ans是否存在
        /// </summary>
        private bool _ans;
        /// <summary>
        /// Usb盘录像输入输出是否存在
        /// </summary>
        private bool _usbrec;
        /// <summary>
        /// Tel输入输出是否存在
        /// </summary>
        private bool _tel;
        /// <summary>
        /// 用于重置按钮位置和背景颜色
        /// </summary>
        private System.Windows.Forms.Label lbl_reset;

        /// <summary>
        /// 数字音频的通道标题是否显示
        /// </summary>
        private readonly bool _dante;
        /// <summary>
        /// 是否保存了混音状态
        /// </summary>
        private bool _isSaveInit;
        #endregion Private
        #region Private const
        /// <summary>
        /// 行数
        /// </summary>
        private const int TotalRow = 18;

        /// <summary>
        /// 左侧列数
        /// </summary>
        private const int TotalCol = 22;
        /// <summary>
        /// 输出的label的width
        /// </summary>
        private const int Outlblwidth = 60;
        #endregion Private const
        #region Private readonly
        /// <summary>
        /// 每一个按钮之间的距离
        /// </summary>
        private readonly int _wdistance = 45;
        /// <summary>
        /// 行距
        /// </summary>
        private readonly int _hdistance = 18;
        /// <summary>
        /// 每一个按钮的高度
        /// </summary>
        private readonly int _btnHight = 16;
        /// <summary>
        /// 每一个按钮的宽度
        /// </summary>
        private readonly int _btnWidth = 43;

        /// <summary>
        /// 所有界面按钮
        /// </summary>
        private CheckedButton[,] _checkedButton;

        /// <summary>
        /// 每一个按钮和控件的visible的值
        /// </summary>
        private readonly System.Collections.Generic.List<System.Collections.Generic.List<CheckedButton>>
            _visiBtnList = new System.Collections.Generic.List<System.Collections.Generic.List<CheckedButton>>();
        /// <summary>
        /// 每一个按钮的宽度，从base界面读取
        /// </summary>
        private readonly System.Collections.Generic.List<int> _mixeBtnWidths = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 混音状态的备份用于切换bypass状态时的恢复
        /// </summary>
        private readonly bool[,,] _saveStatus = new bool[5, 18, 22];
        #endregion Private readonly

        /// <summary>
        /// 音量调节界面的控件集合
        /// </summary>
        private LevelTrackBar[,] _levelTrackBars;

        /// <summary>
        /// 每一个按钮的值
        /// </summary>
        private MyTextBox[,] _myTextBoxs;

        /// <summary>
        /// 左侧输入和右侧输出的标题
        /// </summary>
        private System.Collections.Generic.List<MyLabel> _lblIn, _lblOut;

        /// <summary>
        /// 输出混音数据
        /// </summary>
        private AllMixerViewData _allMixerData;

        /// <summary>
        /// 底部标题的结束位置
        /// </summary>
        private int _endY;
        /// <summary>
        /// 右侧复选框的结束位置
        /// </summary>
        private int _endX;
        /// <summary>
        /// 保存输出混音的备份
        /// </summary>
        private bool[,] _saveValue, _saveEnabled;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label2_Output;
        private System.Windows.Forms.Label label1_Input;

        #region Event

        /// <summary>
        /// 设置增益
        /// </summary>
        /// <param name="sender">来源</param>
        /// <param name="e">事件参数</param>
        private void LevelTrackBarValue_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            for (int i = 0; i < TotalRow; i++)
            {
                int index;
                index = System.Array.IndexOf(_allMixerData.Gain[i], sender);
                if (index >= 0)
                {
                    var value = (short)_levelTrackBars[i, index].Value.Value;
                    float s = value / 100f;
                    _checkedButton[i, index].MyText = s.ToString("0.0");
                    return;
                }
            }
        }
        /// <summary>
        /// 释放界面
        /// </summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            Dispose();
        }

        /// <summary>
        /// reset事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void normalButton_ResetAll_Click(object sender, System.EventArgs e)
        {
            if (_allMixerData != null)
            {
                for (int i = 0; i < _allMixerData.MixerValues.Length; i++)
                {
                    for (int j = 0; j < _allMixerData.MixerValues[i].Length; j++)
                    {
                        _allMixerData.MixerValues[i][j].Value = false;
                    }
                }
            }
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label2_Output = new System.Windows.Forms.Label();
            this.label1_Input = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 500;
            this.toolTip.ShowAlways = true;
            // 
            // label2_Output
            // 
            this.label2_Output.AutoSize = true;
            this.label2_Output.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2_Output.Location = new System.Drawing.Point(3, 184);
            this.label2_Output.Name = "label2_Output";
            this.label2_Output.Size = new System.Drawing.Size(29, 12);
            this.label2_Output.TabIndex = 77;
            this.label2_Output.Text = "输出";
            // 
            // label1_Input
            // 
            this.label1_Input.AutoSize = true;
            this.label1_Input.Location = new System.Drawing.Point(257, 18);
            this.label1_Input.Name = "label1_Input";
            this.label1_Input.Size = new System.Drawing.Size(29, 12);
            this.label1_Input.TabIndex = 76;
            this.label1_Input.Text = "输入";
            // 
            // AllMixerView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(23)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.label2_Output);
            this.Controls.Add(this.label1_Input);
            this.IsShowTitle = true;
            this.Name = "AllMixerView";
            this.Size = new System.Drawing.Size(1200, 365);
            this.Title = "输出混音";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
