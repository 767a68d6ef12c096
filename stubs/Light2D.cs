// Stand-in for the 2D light asset's Light2D, which src/Light2DEventListener.cs names. Nothing in
// the game uses lights, so it is an empty declaration.
public class Light2D { }
