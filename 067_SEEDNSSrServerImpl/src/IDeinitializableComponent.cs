namespace SEEDNSSrServerImpl
{
    /// <summary>A part of the SR server that SRSServerMain sets up on start and takes down on stop.</summary>
    public interface IDeinitializableComponent
    {
        void Initialize();

        void Deinitialize();
    }
}
