public class IdBased { public int Id; }
