public class ThreadManager {}
