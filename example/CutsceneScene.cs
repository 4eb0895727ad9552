public static class CutsceneScene { public static void Create() { } }
