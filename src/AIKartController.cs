namespace Kart
{
    /// <summary>
    /// The AI kart controller: SafetyCar's waypoint driving and lap counting under the name the
    /// race scripts use.
    /// </summary>
    public class AIKartController : SafetyCar
    {
    }
}
