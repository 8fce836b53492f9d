// Stand-in for the AMP module management tool (alfresco-mmt.jar), written from the library's own
// calls: installs, lists and uninstalls AMP modules in an exploded WAR folder. Not the real tool.
import java.io.InputStream;
import java.io.OutputStream;
import java.nio.file.Files;
import java.nio.file.Path;
import java.nio.file.Paths;
import java.nio.file.StandardCopyOption;
import java.time.LocalDateTime;
import java.util.ArrayList;
import java.util.Arrays;
import java.util.Collections;
import java.util.Comparator;
import java.util.HashSet;
import java.util.List;
import java.util.Properties;
import java.util.Set;
import java.util.stream.Collectors;
import java.util.stream.Stream;
import java.util.zip.ZipEntry;
import java.util.zip.ZipFile;

public class ModuleManagementTool {
    static final String MODULES = "WEB-INF/classes/alfresco/module";
    static final String USAGE = "usage: install <amp> <war> [-verbose] [-directory] [-force] [-preview] [-nobackup]"
        + " | list <war> | uninstall <moduleId> <war>";

    public static void main(String[] args) {
        try {
            run(args);
        } catch (Exception e) {
            System.err.println(e instanceof IllegalArgumentException ? e.getMessage() : "error: " + e);
            System.exit(1);
        }
    }

    static void run(String[] args) throws Exception {
        String verb = args.length > 0 ? args[0] : "";
        if (verb.equals("list") && args.length == 2) {
            list(war(args[1]));
        } else if (verb.equals("uninstall") && args.length == 3) {
            Path war = war(args[2]);
            Path dir = war.resolve(MODULES).resolve(args[1]);
            if (read(dir) == null) {
                throw new IllegalArgumentException("Module '" + args[1] + "' is not installed in '" + war + "'");
            }
            remove(war, dir);
            System.out.println("Uninstalled module '" + args[1] + "' from '" + war + "'");
        } else if (verb.equals("install") && args.length >= 3) {
            Set<String> flags = new HashSet<>(Arrays.asList(args).subList(3, args.length));
            if (!Set.of("-verbose", "-directory", "-force", "-preview", "-nobackup").containsAll(flags)) {
                throw new IllegalArgumentException(USAGE);
            }
            Path war = war(args[2]);
            List<Path> amps = List.of(Paths.get(args[1]));
            if (flags.contains("-directory")) {
                try (Stream<Path> files = Files.list(amps.get(0))) {
                    amps = files.filter(p -> p.toString().endsWith(".amp")).sorted().collect(Collectors.toList());
                }
            }
            for (Path amp : amps) {
                install(amp, war, flags);
            }
        } else {
            throw new IllegalArgumentException(USAGE);
        }
    }

    static Path war(String name) {
        Path war = Paths.get(name);
        if (!Files.isDirectory(war)) {
            throw new IllegalArgumentException("WAR folder '" + name + "' does not exist");
        }
        return war;
    }

    /** The installed module's properties, or null when the folder holds no module. */
    static Properties read(Path dir) throws Exception {
        Path file = dir.resolve("module.properties");
        if (!Files.isRegularFile(file)) {
            return null;
        }
        Properties properties = new Properties();
        try (InputStream in = Files.newInputStream(file)) {
            properties.load(in);
        }
        return properties;
    }

    /** Where an AMP entry goes in the WAR, or null for entries that are not installed. */
    static String target(String entry) {
        if (entry.startsWith("config/")) {
            return "WEB-INF/classes/" + entry.substring(7);
        }
        if (entry.startsWith("lib/")) {
            return "WEB-INF/lib/" + entry.substring(4);
        }
        return entry.startsWith("web/") ? entry.substring(4) : null;
    }

    static void install(Path amp, Path war, Set<String> flags) throws Exception {
        try (ZipFile zip = new ZipFile(amp.toFile())) {
            ZipEntry entry = zip.getEntry("module.properties");
            if (entry == null) {
                throw new IllegalArgumentException("'" + amp + "' has no module.properties");
            }
            Properties module = new Properties();
            try (InputStream in = zip.getInputStream(entry)) {
                module.load(in);
            }
            String id = module.getProperty("module.id");
            String version = module.getProperty("module.version");
            Path dir = war.resolve(MODULES).resolve(id);
            Properties installed = read(dir);
            if (installed != null && version.equals(installed.getProperty("module.version")) && !flags.contains("-force")) {
                System.out.println("Module '" + id + "' version " + version + " is already installed in '" + war + "'");
                return;
            }
            boolean preview = flags.contains("-preview");
            System.out.println((preview ? "Would install" : "Installing") + " module '" + id + "' version " + version
                + " from '" + amp + "' into '" + war + "'");
            if (installed != null && !preview) {
                remove(war, dir);
            }
            List<String> written = new ArrayList<>();
            for (ZipEntry file : Collections.list(zip.entries())) {
                String target = target(file.getName());
                if (file.isDirectory() || target == null) {
                    continue;
                }
                if (preview || flags.contains("-verbose")) {
                    System.out.println("   -    " + target);
                }
                if (!preview) {
                    Path path = war.resolve(target);
                    Files.createDirectories(path.getParent());
                    try (InputStream in = zip.getInputStream(file)) {
                        Files.copy(in, path, StandardCopyOption.REPLACE_EXISTING);
                    }
                    written.add(target);
                }
            }
            if (!preview) {
                Files.createDirectories(dir);
                module.setProperty("module.installDate", LocalDateTime.now().toString());
                try (OutputStream out = Files.newOutputStream(dir.resolve("module.properties"))) {
                    module.store(out, null);
                }
                Files.write(dir.resolve("modifications.install"), written);
            }
        }
    }

    static void list(Path war) throws Exception {
        Path modules = war.resolve(MODULES);
        if (!Files.isDirectory(modules)) {
            return;
        }
        List<Path> dirs;
        try (Stream<Path> found = Files.list(modules)) {
            dirs = found.sorted().collect(Collectors.toList());
        }
        for (Path dir : dirs) {
            Properties module = read(dir);
            if (module != null) {
                System.out.println("Module '" + module.getProperty("module.id") + "' installed in '" + war + "'");
                System.out.println("   -    Title:        " + module.getProperty("module.title", ""));
                System.out.println("   -    Version:      " + module.getProperty("module.version", ""));
                System.out.println("   -    Install Date: " + module.getProperty("module.installDate", ""));
                System.out.println("   -    Description:  " + module.getProperty("module.description", ""));
            }
        }
    }

    /** Deletes the files recorded for the module, then its module folder. */
    static void remove(Path war, Path dir) throws Exception {
        Path record = dir.resolve("modifications.install");
        if (Files.exists(record)) {
            for (String file : Files.readAllLines(record)) {
                Files.deleteIfExists(war.resolve(file));
            }
        }
        List<Path> paths;
        try (Stream<Path> walk = Files.walk(dir)) {
            paths = walk.sorted(Comparator.reverseOrder()).collect(Collectors.toList());
        }
        for (Path path : paths) {
            Files.deleteIfExists(path);
        }
    }
}
