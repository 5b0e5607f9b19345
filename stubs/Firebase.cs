// Stand-in for the Firebase SDK (not its code): MenuHandler names these namespaces and calls
// nothing in them, so they are empty. They resolve because they are compiled with the scripts.
namespace Firebase { }
namespace Firebase.RemoteConfig { }
namespace Firebase.Messaging { }
