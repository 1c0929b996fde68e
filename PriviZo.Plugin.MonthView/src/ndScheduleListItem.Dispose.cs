namespace PriviZo.Plugin
{
    public partial class ndScheduleListItem
    {
        public void Dispose()
        {
            m_font.Dispose();
        }
    }
}
