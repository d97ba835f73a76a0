/*
 * Declares an empty class with no members and no declared base class.
 */
namespace K_FN_COMMON_LIB.DataObject.WebService
{
    public class WsQueryShiageRoomListSort
    {
    }
}
