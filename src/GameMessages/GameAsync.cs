namespace GameMessages
{
    public class GameAsyncCallback { }
    public class GameAsyncSequence { }
}
