namespace Taltezo.Infrastructure.Time
{
    public interface ITimeManager
    {
    }
}
