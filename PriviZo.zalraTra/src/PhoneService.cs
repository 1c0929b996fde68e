namespace PriviZo.zalraTra.PhoneService
{
    /// <summary>
    /// The space service's client: the same proxy that FeedbackService holds.
    /// </summary>
    public class PhoneService : FeedbackService.com._91.sj.space.PhoneService
    {
    }
}
