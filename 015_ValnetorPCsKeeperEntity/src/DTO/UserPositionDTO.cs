/*
 * Pairs a user id with a position name and an image reference; all fields start null.
 */
namespace Valnetor.PCsKeeper.Entity.DTO
{
    public class UserPositionDTO
    {
        public string UserId { get; set; }

        public string PositionName { get; set; }

        public string UserPir { get; set; }
    }
}
