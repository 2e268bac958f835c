// A plain stand-in for the native engine: the teardown of the engine objects that Module1
// releases. The engine's objects here own nothing more to free, so each teardown does nothing.
internal partial class Module1
{
    internal static unsafe void DestroyActorEntry(ActorSelectedList* entry)
    {
    }

    internal static unsafe void DestroyWorld(World* world)
    {
    }

    internal static unsafe void DestroyModelFrame(ModelFrame* mframe)
    {
    }
}
