// Stand-in for the outside library FacebookHttpLib: Facebook's Graph service cannot be reached from
// this machine, so this handler answers a profile that carries only the sender id and no data of Facebook.
namespace FacebookHttpLib
{
    public class FacebookProfile
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfilePic { get; set; }
        public string Link { get; set; }
    }

    public class FacebookApiHandler
    {
        public FacebookProfile GetFacebookProfile(string senderId)
        {
            return new FacebookProfile { Id = senderId };
        }
    }
}
