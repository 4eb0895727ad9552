public static class MainMenuScene { public static void Create() { } }
