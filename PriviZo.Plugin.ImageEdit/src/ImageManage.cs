namespace PriviZo.Plugin
{
    /// <summary>
    /// 图片格式关联类
    /// </summary>
    public class ImageManage 
    {
        /// <summary>
        /// 图片是否已经修改或保存
        /// </summary>
        public static bool picIsSave; 

    }
}
