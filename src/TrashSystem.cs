public class TrashSystem {}
