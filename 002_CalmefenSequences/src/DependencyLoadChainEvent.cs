/*
 * Wraps an IDependency as a chain step. Begin starts loading unless the dependency is already
 * loaded, Update pumps it until it is loaded, and the step completes once isLoaded is true.
 */
using Hello.Dependency;
using RenvaTra.ChainReaction;

public class DependencyLoadChainEvent : IChainReactionEvent
{
    IDependency _dependency;
    public DependencyLoadChainEvent( IDependency pDependency )
    {
        _dependency = pDependency;
    }

    public RenvaTra.ChainReaction.ITimeProvider timeProvider { get; set; }
    public void Begin()
    {
        if (!_dependency.isLoaded)
        {
            _dependency.Load();
        }
    }

    public void Update()
    {
        if (!_dependency.isLoaded)
        {
            _dependency.Update();
        }
    }

    public bool CheckComplete()
    {
        return _dependency.isLoaded;
    }

    public void End()
    {
      
    }
}
