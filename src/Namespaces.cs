// Namespaces that LocalPlayerDatabase.cs imports and that hold nothing this client uses.
namespace LobbyMainScene { }
namespace ReadingInfo { }
namespace DiyStore { }
namespace SytaLia { }
namespace PlayerGateway.EventNames { }
namespace GameMessages.EventSystem { }
