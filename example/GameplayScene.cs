public static class GameplayScene { public static void Create() { } }
