namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 禁止在脚本中传输该值，中文只在客户端产生日志时使用
    /// </summary>
    public enum SpecialEffectEnum : int
    {
        /// <summary>
        /// The values are explicit from 0 to 9, so they can be used as indexes. They are
        /// independent of the order in EffectAttribute.
        /// </summary>
        Confused=0,    // 混乱
        Paralysis=1,   //麻痹
        Infatuated=2,  //魅惑
        Sleep=3,       //睡眠
        Burn=4,        //灼烧 
        Freeze=5,      //冰冻
        Poison=6,      //中毒
        OneHitKo=7,    //一击必杀
        Critical=8,    // 暴击
        Afraid=9,      // 害怕 
    }
}
