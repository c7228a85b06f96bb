using System;
using Common.Containers;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Accounts;
using Unity;

// Creates a member as the library's callers do, then finds the member again by id, e-mail and phone number.
internal static class Program
{
    private static void Main()
    {
        var container = UnityContainerCommon.GetContainer();
        var stamp = DateTime.Now.Ticks.ToString();
        var email = $"ada.{stamp}@example.org";
        var phone = "+336" + stamp.Substring(stamp.Length - 8);

        var user = new UserConversations("Ada", "Lovelace", email, new byte[] { 1 }, new byte[] { 2 });
        user.PhoneNumber.PhoneNumber = phone;
        container.Resolve<IAccountBuilder>().CreateAccount(user);

        var users = container.Resolve<IUserProvider>();
        foreach (var identifier in new[] { user.Id, email, phone })
        {
            var found = users.GetUserByIdentifier(identifier);
            Console.WriteLine($"{identifier} -> {found.Name} (id {found.Id}, e-mail {found.Email.Email}, phone {found.PhoneNumber.PhoneNumber})");
        }
    }
}
