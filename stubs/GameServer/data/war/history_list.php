<html><head><title>war/history_list</title></head><body><h1>war/history_list</h1><p><a href="/war/history_list.php?close=true">Close</a></p></body></html>
