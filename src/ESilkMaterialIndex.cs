public enum ESilkMaterialIndex {}
