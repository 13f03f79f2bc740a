namespace Taltezo.Infrastructure.Time
{
    public interface ITimeProvider
    {
    }
}
