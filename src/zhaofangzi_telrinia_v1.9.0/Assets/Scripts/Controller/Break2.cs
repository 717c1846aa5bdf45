public class Break2 : Break1 {
}
