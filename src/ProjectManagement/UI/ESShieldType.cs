namespace ProjectManagement.UI { public class ESShieldType {} }
