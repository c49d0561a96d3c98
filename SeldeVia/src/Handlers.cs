/*
 * Declares delegate signatures for events that carry only the sender, the sender plus one string,
 * object or old and new key string, or an integer together with a string.
 */
namespace SeldeVia
{
    // DELEGATES
    public delegate void	KeyHandler(object sender, string keyold, string keynew);
    public delegate void	ModifiedHandler(object sender);
    public delegate void	ErrorHandler(object sender, string strText);
    public delegate void	SchedulerCalendarHandler(object sender, string objectid);
    public delegate void	ObjectIdHandler(object sender, string strObjectId);
    public delegate void	FileHandler(object sender, string strFile);
    public delegate void	ApplyHandler(object sender, object data);
    public delegate void	InfoEvent(object sender, int iInfo, string strInfo);
}
