namespace Dalreria.ControlList
{
    /// <summary>
    /// 图片按钮: 默认、鼠标经过、按下、离开时各显示一张图片
    /// </summary>
    public class VasunPicButton : Dalreria.ControlLibrary.VasunQuickButton
    {
    }
}
