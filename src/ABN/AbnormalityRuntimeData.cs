namespace ABN { public class AbnormalityRuntimeData {} }
