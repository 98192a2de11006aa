<html><head><title>Terms of use</title></head><body><h1>Terms of use</h1><p><a href="/world/login_agreement.php?agreement_flag=true">Agree</a></p></body></html>
