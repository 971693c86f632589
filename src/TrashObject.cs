public class TrashObject {}
